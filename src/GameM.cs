/*
 * Static fields hold values shared by every GameM instance, with preset defaults.
 */
using UnityEngine;

public class GameM : MonoBehaviour {
	public static int admod;
	public static bool cat_chanh;
	public static int vat_chanh = 1, dungcu = 1, BeforeLimit = 3, luot = 4;
	public static bool lan_dau=true;
}
