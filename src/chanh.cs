using UnityEngine;

/// <summary>
/// The lime. Once the knife has cut it, each tap squeezes it once, until GameM.vat_chanh is 6 and
/// the hint moves to the spoon.
/// </summary>
public class chanh : MonoBehaviour {
	public GameObject thia;

	void OnMouseDown(){
		if(GameM.cat_chanh && GameM.vat_chanh < 6){
			HintController.current.hide();
			AudioContainer.current.play(2);
			GameM.vat_chanh++;
			if(GameM.vat_chanh == 6){
				HintController.current.showHintOne(thia.transform.position);
			}
		}
	}
}
