/*
 * Spoon that reacts only once GameM.vat_chanh is 6. A click tilts it and tweens it right, and
 * playAni then runs thia_quay and swaps gvi for gvi1. playAnii stops the animator, tilts the spoon
 * and tweens it to next. next swaps gvi1 for gvi2, slides move_bat out, spawns parCo and loads
 * man3 two seconds later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class thia : MonoBehaviour {
	Animator ani;
	public MoveIn move_bat;
	public MoveIn move_chanh;

	public GameObject loading;
	public GameObject parCo;
	public GameObject gvi;
	public GameObject gvi1;
	public GameObject gvi2;
	
	/// <summary>
	/// Same ad gate as dao.load, sharing the GameM.admod counter, so ads stop once the combined
	/// count reaches 5.
	/// </summary>
	IEnumerator load() {
		if(GameM.admod < 5){
			loading.SetActive(true);
			yield return new WaitForSeconds(2f);      
			Admob.showInterBanner();
			yield return new WaitForSeconds(0.1f);
			loading.SetActive(false);
			Admob.showBanner();	
		}
		GameM.admod++;
	}

	void Start () {
		Admob.hideBanner();
		StartCoroutine("load");
		ani = GetComponent<Animator>();
	}

	private void playAni(){
		ani.enabled = true;
		ani.Play("thia_quay");
		gvi.SetActive(false);
		gvi1.SetActive(true);
	}
	void next(){
		gvi1.SetActive(false);
		gvi2.SetActive(true);
		move_bat.AnimationOut();
		Instantiate(parCo, transform.position, Quaternion.identity);
		Invoke("loadman",2f);
	}
	private void loadman(){
		Application.LoadLevel("man3");
	}

	private void playAnii(){
		ani.Play("thia");
		// The thia pose is requested before the animator is disabled; while it is off, the tween
		// alone moves the transform.
		ani.enabled = false;
		gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,20));
		Tween.MoveTo(gameObject.transform, new Vector3(0,-0.2f,0),EaseType.EaseInOutBack, this.next);
	}
	void OnMouseDown(){
		// The spoon acts only when GameM.vat_chanh is 6.
		if(GameM.vat_chanh == 6){
			HintController.current.hide();
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,-70));
			Tween.MoveTo(gameObject.transform, new Vector3(2,0,0),EaseType.EaseInOutBack,this.playAni);
		}
	}
}
