/*
 * Plays a scale pulse when the object is pressed, growing to 1.2 and then returning to one, and
 * calls the subclass's OnClicked only after the pulse ends.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Plugins.Core;


public abstract class btn_click_effect : HoTweenObject 
{
    

    public abstract void OnClicked();
	public float timeEffect=0.5f;
	
	private bool isClick ;
    void OnMouseDown()
    {
		// Presses during a running pulse are dropped, so each OnClicked needs a full pulse.
		if(!isClick)
		{
			isClick =true;
			AnimationOut();
		}
	}
	
	 public void AnimationOut()
	{
		TweenParms parms = new TweenParms().Prop("localScale",new Vector3(1.2f,1.2f,1f)).Ease(type).
			OnComplete(_endAnimationOut);
		

		// Each half of the pulse takes half of timeEffect, so 0.5 gives 0.25 seconds each way.
		HOTween.To (this.transform, timeEffect/2, parms);	
	}
	
	void _endAnimationOut()
	{
		TweenParms parms = new TweenParms().Prop("localScale",Vector3.one).Ease(type).
			OnComplete(_EndAnimation);
		
		
		HOTween.To (this.transform, timeEffect/2, parms);	
	}

	void _EndAnimation()
	{
		isClick = false;
		OnClicked();
	}
}
