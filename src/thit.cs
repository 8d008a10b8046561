using UnityEngine;

/// <summary>
/// The beef. It acts only when GameM.dungcu is 4: after the second round (GameM.luot 1) it loads
/// man4, after the first (GameM.BeforeLimit 1) it hands back to the oil spoon.
/// </summary>
public class thit : MonoBehaviour {
	public GameObject thia;

	void OnMouseDown(){
		if(GameM.dungcu == 4){
			HintController.current.hide();
			if(GameM.luot == 1){
				Application.LoadLevel("man4");
			}else if(GameM.BeforeLimit == 1){
				GameM.dungcu = 1;
				HintController.current.showHintOne(thia.transform.position);
			}
		}
	}
}
