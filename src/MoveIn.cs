using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Moves the object in to posIn or out to posOut, both set in the scene.
/// </summary>
public class MoveIn : HoTweenObject {
	public Vector3 posIn;
	public Vector3 posOut;

	public void AnimationIn(){
		HOTween.To(this.transform, 0.5f, new TweenParms().Prop("position", posIn).Ease(type));
	}

	public void AnimationOut(){
		HOTween.To(this.transform, 0.5f, new TweenParms().Prop("position", posOut).Ease(type));
	}
}
