using UnityEngine;

/// <summary>
/// The scene's sounds by index: 0 cut, 1 play button, 2 pick up or move.
/// </summary>
public class AudioContainer : MonoBehaviour {
	public static AudioContainer current;
	public AudioClip[] clips;

	void Awake () {
		current = this;
	}

	public void play(int index){
		GetComponent<AudioSource>().PlayOneShot(clips[index]);
	}
}
