using UnityEngine;

public class nhacnen : MonoBehaviour {
	public static nhacnen current1;
	
	/// <summary>
	/// The first instance survives scene loads; any later copy destroys itself.
	/// </summary>
	void Start () {  
		if(current1 == null){
			current1 = this;
		}else{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	}
}
