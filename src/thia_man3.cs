/*
 * Spoon that oils two pieces of meat while GameM.dungcu is 1. The first click lifts it above
 * bat_oil. The second plays thia_muc, and 0.7 seconds later anima tweens it to beef1, where thit
 * runs thia_muc1 and par for one second. stopPar then either returns to bat_oil and repeats for
 * beef2 through repeat and anima1, or, after beef2, sends the spoon home, hints muoi and sets
 * GameM.dungcu to 2 for the next tool.
 */
using UnityEngine;
using Holoville.HOTween;

public class thia_man3 : MonoBehaviour {

	public GameObject bat_oil;
	public GameObject par;
	public GameObject dau_thia;
	public GameObject dau;
	public GameObject dau1;
	public GameObject muoi;

	private Vector3 origin;		
	public GameObject beef1;
	public GameObject beef2;
	/// <summary>
	/// Piece being oiled: 1 for beef1 and 2 for beef2; stopPar sets it back to 1 after beef2.
	/// </summary>
	private int stt_thit = 1;

	private Animator ani;
	private bool stop;
	/// <summary>
	/// Click state: 1 means the next click moves above the bowl, 2 means the next click dips, and 3
	/// means busy until stopPar resets it to 1.
	/// </summary>
	private int muc = 1;
	void Start () {
		ani = GetComponent<Animator>();
		origin = gameObject.transform.position;
		HintController.current.showHintOne(gameObject.transform.position);
	}

	void anima(){
		dau_thia.SetActive(true);
		ani.Play("thia_dy");
		// The animator is switched off so the tween can move the transform without the animation
		// overriding it.
		ani.enabled = false;
		Tween.MoveTo(gameObject.transform, beef1.transform.position + Vector3.up*1.3f - Vector3.right*0.5f,EaseType.EaseInOutBack, this.thit);	
	}
	void anima1(){
		dau_thia.SetActive(true);
		ani.Play("thia_dy");
		ani.enabled = false;
		Tween.MoveTo(gameObject.transform, beef2.transform.position + Vector3.up*1.3f - Vector3.right*0.5f,EaseType.EaseInOutBack, this.thit);	
	}
	void repeat(){
		ani.enabled = true;
		ani.Play("thia_muc");
		Invoke("anima1",0.7f);
	}
	void stopPar(){
		par.SetActive(false);
		if(stt_thit == 1){
			dau.SetActive(true);
			stt_thit = 2;
			Tween.MoveTo(gameObject.transform, bat_oil.transform.position + Vector3.up,EaseType.EaseInOutBack, this.repeat);
		}else{
			stt_thit = 1;  
			dau1.SetActive(true);
			ani.enabled = false;
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,20));
			Tween.MoveTo(gameObject.transform, origin,EaseType.EaseInOutBack, null);
			HintController.current.showHintOne(muoi.transform.position);
			muc = 1;
			GameM.dungcu = 2;
		}
		dau_thia.SetActive(false);
		if(!stop){
			stop = true;
		}
	}
	void thit(){
		ani.enabled = true;
		ani.Play("thia_muc1");
		par.SetActive(true);
		Invoke("stopPar",1f);
	}	
	
	void show(){
		gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,-70));
		HintController.current.showHintOne(gameObject.transform.position);
	}
	void show1(){
		gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,-70));
		HintController.current.showHintOne(gameObject.transform.position);
	}
	void OnMouseDown(){
		if(GameM.dungcu == 1){
			// Clicks at muc 3 are ignored until stopPar finishes the second piece.
			if(muc == 3){
			}else if(muc == 2){
				HintController.current.hide();
				ani.enabled = true;
				ani.Play("thia_muc");
				Invoke("anima",0.7f);
				muc = 3;
				AudioContainer.current.play(2);
			}else if(muc == 1){
				AudioContainer.current.play(2);
				HintController.current.hide();
				Tween.MoveTo(gameObject.transform, bat_oil.transform.position + Vector3.up,EaseType.EaseInOutBack, this.show);
				muc ++;
			}
		}
	}
}
