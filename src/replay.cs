/*
 * A click hides the banner, sets these shared GameM fields back to fixed values and loads the home
 * scene.
 */
using UnityEngine;

public class replay : MonoBehaviour {
	
	void OnMouseDown(){
		Admob.hideBanner();
		GameM.vat_chanh = 1;
		GameM.dungcu = 1;
		GameM.BeforeLimit = 3;
		GameM.luot = 4;
		GameM.lan_dau = true;
		GameM.cat_chanh = false;
		Application.LoadLevel("home");
	}
}
