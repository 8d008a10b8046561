using UnityEngine;

/// <summary>
/// The scene's one hint: showHintOne puts the hint object at a position and shows it.
/// </summary>
public class HintController : MonoBehaviour {
	public static HintController current;
	public GameObject hint;

	void Awake () {
		current = this;
	}

	public void showHintOne(Vector3 position){
		hint.transform.position = position;
		hint.SetActive(true);
	}

	public void hide(){
		hint.SetActive(false);
	}
}
