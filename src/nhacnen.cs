/*
 * Keeps the first instance alive across scene loads and destroys any later copy.
 */
using UnityEngine;

public class nhacnen : MonoBehaviour {
	public static nhacnen current;
	
	void Start () {  
		if(current == null){
			current = this;
		}else{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	}
}
