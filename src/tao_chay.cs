using UnityEngine;
using System.Collections;

public class tao_chay : MonoBehaviour {
	float delay = 0.15384616f;	
	IEnumerator load() {
		// Children turn on one at a time in hierarchy order, delay seconds apart.
		foreach (Transform child in transform) {             
			child.gameObject.SetActive(true);
			yield return new WaitForSeconds(delay);
		}
	}
	void Start(){
		StartCoroutine(load());
	}
	void Update () {
	}
}
