/*
 * Calls Admob.hideBanner once, when this component starts.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Plugins.Core;

public class HomeMNG : MonoBehaviour {
	void Start(){
		Admob.hideBanner();
	}
}
