using UnityEngine;
using System.Collections;

public class tao_chay : MonoBehaviour {
	float b = 0.15384616f;	
	IEnumerator load() {
		// Children turn on one at a time in hierarchy order, b seconds apart.
		foreach (Transform child in transform) {             
			child.gameObject.SetActive(true);
			yield return new WaitForSeconds(b);
		}
	}
	void Start(){
		StartCoroutine(load());
	}
	void Update () {
	}
}
