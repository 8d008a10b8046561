/*
 * Runs a spoon through three scoops driven by clicks and timed callbacks, then shows the end
 * screen. Start hides the banner and runs load, which shows the loading overlay and an
 * interstitial only while the shared GameM.admod count is below 5. The first click saves origin
 * and moves the spoon above oilPan, and the second starts the loop anima, thit, stopPar, repeat,
 * where each step hands the next to Tween.MoveTo or Invoke. The third pass returns the spoon to
 * origin and calls ncsott.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class thia_man4 : MonoBehaviour {

	private Animator ani;
	private Vector3 origin;
	/// <summary>
	/// Starts at 1 and is raised in repeat, so stopPar sees 1, then 2, then 3, and the third value
	/// ends the loop.
	/// </summary>
	private int scoopCount =1;
	/// <summary>
	/// Click stage: 1 before any click, 2 after the first, and 3 once the loop has started, after
	/// which clicks only hide the hint.
	/// </summary>
	private int muc = 1;
	public GameObject beef1;
	public GameObject oilPan;
	public GameObject sparkEffect;
	public GameObject dau_thia;
	public GameObject stageOneMarker;
	public GameObject stageTwoMarker;
	public GameObject stageThreeMarker;
	public MoveIn ncsot;
	public GameObject dialogBox;
	public GameObject thitbo;
	public GameObject loading;
	public GameObject confettiPrefab;
	public GameObject replay;
	public GameObject resultPanel;
	IEnumerator load() {
		if (GameM.admod < 5) {
			loading.SetActive(true);
			yield return new WaitForSeconds(2f);
			Admob.showInterBanner();
			yield return new WaitForSeconds(0.1f);
			loading.SetActive(false);
			Admob.showBanner();
		}
		GameM.admod ++;
	}
	void Start () {
		Admob.hideBanner ();
		StartCoroutine ("load");
		ani = GetComponent<Animator> ();
	}

	void anima () 
	{
		dau_thia.SetActive (true);
		ani.Play ("thia_dy",-1);
		// The animator stays off for this move, and thit turns it back on.
		ani.enabled = false;
		Tween.MoveTo (gameObject.transform, beef1.transform.position + Vector3.up * 1.7f - Vector3.right * 0.5f, EaseType.EaseInOutBack ,thit);
	}
	void thit () 
	{
		ani.enabled = true;
		ani.Play ("thia_muc1",-1);
		sparkEffect.SetActive (true);
		Invoke("stopPar",1f);
	}
	void stopPar ()
	{
		sparkEffect.SetActive (false);
		dau_thia.SetActive (false);
		if (scoopCount==1) {
			stageOneMarker.SetActive (true);
			Tween.MoveTo (gameObject.transform, oilPan.transform.position + Vector3.up * 1.2f, EaseType.EaseInOutBack ,repeat);
		} else if (scoopCount==2) {
			stageTwoMarker.SetActive (true);	
			Tween.MoveTo (gameObject.transform, oilPan.transform.position + Vector3.up * 1.2f, EaseType.EaseInOutBack ,repeat);
		}
		else if (scoopCount > 2) {
			stageThreeMarker.SetActive (true);
			ani.enabled = false;
			gameObject.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 20));
			Tween.MoveTo (gameObject.transform, origin, EaseType.EaseInOutBack ,ncsott);
		}

	}
	void ncsott () 
	{
		Tween.MoveTo (dialogBox.transform, new Vector3(-2,0,0), EaseType.EaseInOutBack ,null);
		Tween.MoveTo (thitbo.transform, new Vector3(-2,0,0), EaseType.EaseInOutBack ,null);
		ncsot.AnimationOut ();
		Instantiate (confettiPrefab, transform.position, Quaternion.identity); 
		replay.SetActive (true);
		resultPanel.SetActive (true);
	}
	void repeat () 
	{
		ani.enabled = true;
		ani.Play ("thia_muc",-1);
		Invoke("anima",.7f);
		// This runs before the scheduled anima does, so the next stopPar reads the new count.
		scoopCount++;
	}
	void show () {
		gameObject.transform.rotation = Quaternion.Euler (new Vector3 (0,0,-70));
		HintController.current.showHintOne (gameObject.transform.position);
	}
	void OnMouseDown () {
		if (muc == 3) {
			HintController.current.hide ();
		} else if (muc == 2) {
			AudioContainer.current.play (2);
			HintController.current.hide ();
			ani.enabled = true;
			ani.Play ("thia_muc",-1);
			Invoke("anima",.7f);
			muc = 3;
		} else if (muc == 1) {
			AudioContainer.current.play (2);
			// Saved here so the last pass of stopPar can move the spoon back to its starting
			// point.
			origin = gameObject.transform.position;
			HintController.current.hide ();
			Tween.MoveTo (gameObject.transform, oilPan.transform.position + Vector3.up, EaseType.EaseInOutBack , show);
			muc = 2;
		}
	}
}
