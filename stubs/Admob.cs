// Stand-in for the Admob ad plugin: each call prints its name and no ad is shown.
using System;

public class Admob {
	public static void showBanner () {
		Console.WriteLine("Admob.showBanner");
	}
	public static void hideBanner () {
		Console.WriteLine("Admob.hideBanner");
	}
	public static void showInterBanner () {
		Console.WriteLine("Admob.showInterBanner");
	}
}
