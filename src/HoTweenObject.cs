using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Base of the scripts that tween their own object; type is the ease, set in the scene.
/// </summary>
public class HoTweenObject : MonoBehaviour {
	public EaseType type;
}
