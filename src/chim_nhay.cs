using UnityEngine;

public class chim_nhay : MonoBehaviour {
	
	Animator ani;
	void Start () {
		ani = GetComponent<Animator>();
	}
	
	void chim(int t){
		if(t == 0){
			ani.Play("chim_lac");
		}
		if(t == 1){
			ani.Play("chim_nhay");
		}
	}
	void reani(){
		ani.Play("chim");
	}
	void OnMouseDown(){
		// Integer Random.Range excludes the upper bound, so chim gets only 0 or 1.
		chim(Random.Range(0,2));
	}
}
