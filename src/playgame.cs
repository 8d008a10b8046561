/*
 * Start button: nhapnhay appears after half a second, and a click removes par, plays sound 1 and
 * the stop animation, then loads man1 0.5 seconds later.
 */
using UnityEngine;

public class playgame : MonoBehaviour {
	
	private Animator ani;
	public GameObject par;
	public GameObject nhapnhay;
	void Start () {
		ani = GetComponent<Animator>();
		Invoke("show",0.5f);
	}
	
	void show(){
		nhapnhay.SetActive(true);
	}
	
	void nextMan(){
		Application.LoadLevel("man1");
	}
	void OnMouseDown(){
		Destroy(par);
		AudioContainer.current.play(1);
		ani.Play("olay_scale_stop");
		Invoke("nextMan",0.5f);
	}
}
