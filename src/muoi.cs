/*
 * Shaker that acts only when GameM.dungcu equals its id. It tweens over beef1, plays par for one
 * second, then does the same over beef2 and returns to origin. stt_thit tracks which piece is
 * next, and rac blocks further clicks until both pieces are done.
 */
using UnityEngine;
using Holoville.HOTween;

public class muoi : MonoBehaviour {
	public MoveIn move;
	public GameObject muoi1;
	public GameObject muoi2;
	public GameObject tieu;
	public GameObject man1;
	public GameObject beef1;
	public GameObject beef2;
	public GameObject par;
	private Vector3 origin;
	private int stt_thit = 1;
	public int id = 1;
	private int rac = 1;

	void Start () {
		origin = gameObject.transform.position;
	}
	
	void stopPar(){
		par.SetActive(false);
		if(stt_thit == 1){
			muoi1.SetActive(true);
			Tween.MoveTo(gameObject.transform, beef2.transform.position + Vector3.up*1.3f - Vector3.right*0.5f,EaseType.EaseInOutBack, this.racMuoi);
			stt_thit = 2;
		}else{
			muoi2.SetActive(true);
			stt_thit = 1;  
			rac = 1;
			// When dungcu is 2, the next tool is tieu, so it is hinted and dungcu becomes 3.
			// Otherwise dungcu becomes 4: on the first pass beef1 is hinted and BeforeLimit is set
			// to 1, and on later passes man1 is hidden, move slides in and beef1 is hinted a
			// second later.
			if(GameM.dungcu == 2){
				HintController.current.showHintOne(tieu.transform.position);
				GameM.dungcu = 3;
			}else{
				GameM.dungcu = 4;   
				if(GameM.lan_dau){
					GameM.lan_dau = false;
					HintController.current.showHintOne(beef1.transform.position);
					GameM.BeforeLimit = 1;
				}else{
					man1.SetActive(false);
					move.AnimationIn();
					Invoke("show",1f);
					GameM.luot = 1;
				}
			}
			gameObject.transform.rotation = Quaternion.identity;
			Tween.MoveTo(gameObject.transform, origin,EaseType.EaseInOutBack, null);
		}
	}
	void show(){
		HintController.current.showHintOne(beef1.transform.position);
	}
	void racMuoi(){
		par.SetActive(true);
		Invoke("stopPar",1f);
	}
	void OnMouseDown(){
		Debug.Log(GameM.dungcu);
		Debug.Log(rac);
		if(GameM.dungcu == id && rac == 1){
			AudioContainer.current.play(2);
			HintController.current.hide();
			rac = 2; 	
			// Tilted before the tween so it arrives already pouring; stopPar restores the rotation
			// after the second piece.
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,-150));
			Tween.MoveTo(gameObject.transform, beef1.transform.position + Vector3.up*1.3f - Vector3.right*0.5f,EaseType.EaseInOutBack, this.racMuoi);
		}
	}
}
