/*
 * These tests drive the game without a player. Every test class derives from Play, whose
 * constructor registers the host's scene builders and sends Console output into a StringWriter, so
 * assertions can search the printed lines for Animator.Play, PlayOneShot and LoadLevel. Tests set
 * GameM's static fields directly, load a scene, tap objects by name, advance time with
 * Engine.Wait, and then check active flags, positions, cleared pixel counts and output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and GameM are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads scenes through the host's registration and reads what the engine prints.</summary>
public abstract class Play {
	protected StringWriter output = new StringWriter();

	protected Play () {
		Program.Register();
		Console.SetOut(output);
	}
	protected static void Load (string scene) {
		Engine.Load(scene);
		// Advancing by Engine.frame gives the new scene one step before the test looks at it.
		Engine.Wait(Engine.frame);
	}
	protected static void Tap (string name, float wait) {
		// Asserting the tap makes a tap on an inactive or missing object fail at that step, not at
		// a later assertion.
		Assert.True(Engine.Tap(name));
		Engine.Wait(wait);
	}
	protected static bool Active (string name) { return Engine.Find(name).activeSelf; }
	protected static Vector3 At (string name) { return Engine.Find(name).transform.position; }
	protected static Texture2D Art (string name) { return Engine.Find(name).GetComponent<SpriteRenderer>().sprite.texture; }
}

public class HomeTests : Play {
	[Fact]
	public void PlayShowsAfterHalfASecondAndLoadsMan1 () {
		Load("home");
		Assert.Contains("Admob.hideBanner", output.ToString());
		// Waits of 0.46 and then 0.02 seconds bracket the half-second mark when nhapnhay appears.
		Engine.Wait(0.46f);
		Assert.False(Active("nhapnhay"));
		Engine.Wait(0.02f);
		Assert.True(Active("nhapnhay"));
		Tap("playgame", 0.46f);
		Assert.Null(Engine.Find("par"));
		// The play sound, clip index 1, is expected before the button's animation.
		Assert.Contains("AudioContainer: PlayOneShot play\nplaygame: Animator.Play olay_scale_stop\n", output.ToString());
		Assert.DoesNotContain("LoadLevel", output.ToString());
		Engine.Wait(0.04f);
		Assert.Contains("LoadLevel man1", output.ToString());
		Assert.NotNull(Engine.Find("dao"));
	}

	[Fact]
	public void MusicSurvivesLoadsAndCopiesDestroyThemselves () {
		Load("home");
		GameObject music = nhacnen.current.gameObject;
		Load("man1");
		Load("home");
		// After home, man1 and home again, only the first music object must remain.
		Assert.Single(Engine.objects.FindAll(g => g.name == "nhacnen"));
		Assert.Same(music, Engine.Find("nhacnen"));
	}

	[Fact]
	public void BirdPlaysAMoveThenSitsAgain () {
		Load("home");
		// Waits of 0.98 and then 0.04 seconds bracket the one-second clip, before and after the
		// bird returns to sitting.
		Tap("chim", 0.98f);
		Assert.Matches("chim: Animator.Play chim_(lac|nhay)\n$", output.ToString());
		Engine.Wait(0.04f);
		Assert.EndsWith("chim: Animator.Play chim\n", output.ToString());
	}

	[Fact]
	public void TitleLettersTurnOnOneAtATime () {
		Load("home");
		for (int i = 1; i <= 4; i++) {
			Assert.True(Active("title" + i));
			if (i < 4) Assert.False(Active("title" + (i + 1)));
			Engine.Wait(0.16f);
		}
	}

	[Fact]
	public void HostSaysWhatItCannotDo () {
		// Each input line exercises one error path. nhapnhay is still inactive straight after
		// loading, so tapping it fails.
		Console.SetIn(new StringReader("tap nothing\nfly\nwait soon\ntap nhapnhay\nlook\n"));
		Program.Main();
		Assert.StartsWith("Admob.hideBanner\nno active object nothing\nunknown command: fly\nunknown command: wait soon\nno active object nhapnhay\n", output.ToString());
		Assert.Contains("\nnhapnhay inactive (0.0, 0.0, 0.0)\n", output.ToString());
	}
}

public class Man1Tests : Play {
	[Fact]
	public void AdsShowForTheFirstFiveStartsOnly () {
		foreach (string scene in new[] { "man1", "man2", "man4" }) {
			// Setting admod to 4 makes the first load end at 5 with an interstitial ad, and the
			// reload end at 6 without one.
			GameM.admod = 4;
			output.GetStringBuilder().Clear();
			Load(scene);
			Assert.True(Active("loading"));
			Engine.Wait(2.1f);
			Assert.EndsWith("Admob.showInterBanner\nAdmob.showBanner\n", output.ToString());
			Assert.False(Active("loading"));
			Assert.Equal(5, GameM.admod);
			output.GetStringBuilder().Clear();
			Load(scene);
			Engine.Wait(2.1f);
			Assert.False(Active("loading"));
			Assert.DoesNotContain("showInterBanner", output.ToString());
			Assert.Equal(6, GameM.admod);
		}
	}

	[Fact]
	public void KnifeCutsTomatoGarlicAndHerbsThenLoadsMan2 () {
		Load("man1");
		Texture2D tomato = Art("ca_chua"), garlic = Art("cu_toi"), herbs = Art("raumui");
		Tap("dao", 0.1f);
		Tap("dao", 0.5f);
		Assert.Equal(new Vector3(-0.5f, -0.7f, 0), At("dao"));
		Assert.DoesNotContain("PlayOneShot cut", output.ToString());
		// Four cuts at 1.1 seconds each clear 4 × 4 × 256 = 4096 tomato pixels.
		for (int i = 0; i < 4; i++) Tap("dao", 1.1f);
		Assert.Equal(4 * 4 * 256, Program.Clear(tomato));
		for (int i = 0; i < 2; i++) Tap("dao", 1.1f);
		// Two more cuts bring the total to 4096 + 2048 - 128 = 6016 pixels.
		Assert.Equal(4 * 4 * 256 + 2 * 4 * 256 - 2 * 4 * 4 * 4, Program.Clear(tomato));
		Assert.Equal("spriCom", Engine.Find("ca_chua").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new Vector3(0, -0.9f, 0), At("cu_toi"));
		for (int i = 0; i < 4; i++) Tap("dao", 1.1f);
		// Garlic after four cuts: 1024 + 512 - 8 = 1528 pixels.
		Assert.Equal(2 * 2 * 256 + 2 * 256 - 2 * 2 * 2, Program.Clear(garlic));
		Assert.Equal(new Vector3(0, -0.7f, 0), At("raumui"));
		for (int i = 0; i < 5; i++) Tap("dao", 1.1f);
		// Herbs after five cuts: 4 × 5 × 256 = 5120 pixels.
		Assert.Equal(4 * 5 * 256, Program.Clear(herbs));
		Assert.NotNull(Engine.Find("parCo(Clone)"));
		Engine.Wait(1.4f);
		Assert.Contains("LoadLevel man2", output.ToString());
	}

	[Fact]
	public void ParticlesTakeTheirSortingLayerAndOrder () {
		Load("man1");
		GameObject par = (GameObject)UnityEngine.Object.Instantiate(Engine.Find("dao").GetComponent<dao>().parCo, Vector3.up, Quaternion.identity);
		Engine.Wait(Engine.frame);
		Assert.Equal("Effects", par.renderer.sortingLayerName);
		Assert.Equal(5, par.renderer.sortingOrder);
	}
}

public class Man2Tests : Play {
	[Fact]
	public void LimeIsCutSqueezedAndStirredThenMan3Loads () {
		// GameM keeps its values between tests, so the lime state is reset before loading.
		GameM.vat_chanh = 1;
		GameM.cat_chanh = false;
		Load("man2");
		Tap("thia", 0.6f);
		Assert.Equal(new Vector3(1.5f, -1, 0), At("thia"));
		Tap("chanh", 0);
		Assert.Equal(1, GameM.vat_chanh);
		Tap("dao", 0.6f);
		Tap("dao", 1.1f);
		Assert.Equal(-0.65f, At("chanh").x, 4);
		Assert.True(GameM.cat_chanh);
		Assert.Equal(At("chanh"), At("hint"));
		// vat_chanh starts at 1, so only five of these taps count. The sixth fails the "< 6" check
		// in chanh and is ignored.
		for (int i = 0; i < 6; i++) Tap("chanh", 0);
		Assert.Equal(6, GameM.vat_chanh);
		Assert.Equal(At("thia"), At("hint"));
		Tap("thia", 1.6f);
		Assert.Contains("thia: Animator.Play thia_quay\nthia: Animator.Play thia\n", output.ToString());
		Engine.Wait(1f);
		Assert.Equal(new Vector3(-6, -1, 0), At("bat"));
		Assert.NotNull(Engine.Find("parCo(Clone)"));
		Engine.Wait(1.6f);
		Assert.Contains("LoadLevel man3", output.ToString());
	}
}

public class Man3Tests : Play {
	/// <summary>Oil on both pieces, then salt, then pepper.</summary>
	static void Round () {
		Tap("thia", 0.6f);
		Tap("thia", 5.5f);
		Assert.Equal(2, GameM.dungcu);
		Assert.Equal(At("muoi"), At("hint"));
		Tap("tieu", 0.6f);
		Assert.Equal(new Vector3(-3, -1, 0), At("tieu"));
		Tap("muoi", 3.6f);
		Assert.Equal(3, GameM.dungcu);
		Assert.Equal(At("tieu"), At("hint"));
		Tap("tieu", 4.1f);
		Assert.Equal(4, GameM.dungcu);
		Assert.Equal(At("beef1"), At("hint"));
	}

	[Fact]
	public void TwoRoundsOfOilSaltAndPepperThenMan4Loads () {
		// These reset the man3 counters left over by earlier tests.
		GameM.dungcu = 1;
		GameM.BeforeLimit = 3;
		GameM.luot = 4;
		GameM.lan_dau = true;
		Load("man3");
		// Before the oil step, the salt and the beef do nothing; thit acts only when dungcu is 4.
		Tap("muoi", 0.6f);
		Assert.Equal(new Vector3(-3, 1, 0), At("muoi"));
		Tap("beef1", 0);
		Assert.Equal(1, GameM.dungcu);
		Round();
		Assert.True(Active("dau") && Active("dau1") && Active("muoi2") && Active("tieu2"));
		Assert.False(GameM.lan_dau);
		// One round lowers BeforeLimit from 3 to 1, so the next beef tap hands control back to the
		// spoon.
		Assert.Equal(1, GameM.BeforeLimit);
		Tap("beef1", 0);
		Assert.Equal(1, GameM.dungcu);
		Assert.Equal(At("thia"), At("hint"));
		Round();
		Assert.False(Active("man1"));
		Assert.Equal(new Vector3(0, 0, 0), At("move"));
		Assert.Equal(1, GameM.luot);
		// With luot at 1, thit loads man4 instead.
		Tap("beef1", Engine.frame);
		Assert.Contains("LoadLevel man4", output.ToString());
		Assert.NotNull(Engine.Find("oilPan"));
	}
}

public class Man4Tests : Play {
	[Fact]
	public void ThreeScoopsOfSauceThenTheResult () {
		Load("man4");
		Tap("thia", 0.6f);
		Assert.Equal(new Vector3(2, -1, 0), At("thia"));
		Tap("thia", 2.3f);
		Assert.True(Active("stageOneMarker"));
		Assert.False(Active("stageTwoMarker"));
		// The scoop stages come about 2.7 seconds apart.
		Engine.Wait(2.7f);
		Assert.True(Active("stageTwoMarker"));
		Assert.False(Active("stageThreeMarker"));
		Engine.Wait(2.7f);
		Assert.True(Active("stageThreeMarker"));
		Assert.False(Active("resultPanel"));
		Engine.Wait(1f);
		Assert.Equal(new Vector3(3, 0, 0), At("thia"));
		Assert.Equal(new Vector3(-2, 0, 0), At("dialogBox"));
		Assert.Equal(new Vector3(-2, 0, 0), At("thitbo"));
		Assert.Equal(new Vector3(0, -6, 0), At("ncsot"));
		Assert.NotNull(Engine.Find("confettiPrefab(Clone)"));
		Assert.True(Active("replay") && Active("resultPanel"));
	}

	[Fact]
	public void ReplayResetsTheGameAndGoesHome () {
		Load("man4");
		GameM.admod = 7;
		GameM.vat_chanh = 6;
		GameM.dungcu = 4;
		GameM.BeforeLimit = 1;
		GameM.luot = 1;
		GameM.lan_dau = false;
		GameM.cat_chanh = true;
		Engine.Find("replay").SetActive(true);
		Tap("replay", 0);
		Assert.EndsWith("Admob.hideBanner\nLoadLevel home\n", output.ToString());
		Engine.Wait(Engine.frame);
		Assert.NotNull(Engine.Find("playgame"));
		// The reset values are 1, 1, 3 and 4, while admod keeps its 7.
		Assert.Equal(new[] { 1, 1, 3, 4, 7 }, new[] { GameM.vat_chanh, GameM.dungcu, GameM.BeforeLimit, GameM.luot, GameM.admod });
		Assert.True(GameM.lan_dau);
		Assert.False(GameM.cat_chanh);
	}
}

public class ScriptTests : Play {
	/// <summary>
	/// This subclass counts clicks so the test can tell the pulse animation apart from the click
	/// callback.
	/// </summary>
	class button : btn_click_effect {
		public int clicks;
		public override void OnClicked () { clicks++; }
	}

	[Fact]
	public void ButtonPulsesThenClicksOnce () {
		Load("home");
		button b = new GameObject("button").AddComponent<button>();
		Tap("button", 0.26f);
		Assert.Equal(new Vector3(1.2f, 1.2f, 1), b.transform.localScale);
		Tap("button", 0.26f);
		Assert.Equal(new Vector3(1, 1, 1), b.transform.localScale);
		Engine.Wait(0.6f);
		// Two taps during the pulse still give one click.
		Assert.Equal(1, b.clicks);
	}

	[Fact]
	public void ItemextendSkipsScrollItemsPrepare () {
		Load("home");
		new GameObject("item").AddComponent<Itemextend>();
		Engine.Wait(Engine.frame);
		// ScrollItem's base BasePrepare logs this line from Start, so its absence shows
		// Itemextend's prepare ran in place of the base one.
		Assert.DoesNotContain("ScrollItem.BasePrepare", output.ToString());
	}
}
