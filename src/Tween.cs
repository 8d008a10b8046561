using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Moves a transform to a position over a fixed time with the given ease, then calls onComplete.
/// </summary>
public class Tween {
	static float time = 0.5f;

	public static void MoveTo(Transform target, Vector3 position, EaseType ease, TweenDelegate.TweenCallback onComplete){
		HOTween.To(target, time, new TweenParms().Prop("position", position).Ease(ease).OnComplete(onComplete));
	}
}
