/*
 * Knife for a single cut. The first click swaps in dao2 and tweens the knife into position, and
 * changeSpri2 then arms the second click. The second click tweens it down, and changeSpri3 nudges
 * chanh 0.05 to the right and sends the knife back to origin. Its arrival calls show, which sets
 * GameM.cat_chanh and points the hint at chanh.
 */
using UnityEngine;
using Holoville.HOTween;

public class dao_m2 : MonoBehaviour {

	private SpriteRenderer spri_dao;
	public Sprite dao1;
	public Sprite dao2;
	public Sprite dao3;
	public GameObject chanh;
	/// <summary>
	/// Step counter 1 to 4; values 2 and 4 are set while a tween runs, so clicks during them fall
	/// through both branches.
	/// </summary>
	private int start = 1;
	
	private Vector3 origin;

	void Start () {
		origin = gameObject.transform.position;
		spri_dao = GetComponent<SpriteRenderer>();
	}

	private void changeSpri2(){
		spri_dao.sprite = dao1;
		HintController.current.showHintOne(gameObject.transform.position);
		start = 3;
	}
	private void show(){
		GameM.cat_chanh = true;
		HintController.current.showHintOne(chanh.transform.position);
	}

	private void changeSpri3(){
		Debug.Log(chanh.transform.position);
		chanh.transform.position += new Vector3 (0.05f,0,0);
		Debug.Log(chanh.transform.position);
		Tween.MoveTo(gameObject.transform, origin,EaseType.EaseInOutBack, this.show);
		spri_dao.sprite = dao3;
	}
	void OnMouseDown(){
		HintController.current.hide();
		if(start == 1){
			start = 2;
			spri_dao.sprite = dao2;
			AudioContainer.current.play(2);
			Tween.MoveTo(gameObject.transform, new Vector3 (-0.7f,-1f,0),EaseType.EaseOutSine, this.changeSpri2);
		}
		else if(start == 3){   
			start = 4;
			AudioContainer.current.play(0);
			Tween.MoveTo(gameObject.transform, new Vector3 (-0.7f,-1.3f,0),EaseType.EaseInOutBack, this.changeSpri3);
		}
	}
}
