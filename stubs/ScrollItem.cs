// Stand-in for the scroll-list item base class: when the item starts it prepares itself through
// BasePrepare, which an item may override.
using UnityEngine;

public class ScrollItem : MonoBehaviour {
	void Start () {
		BasePrepare();
	}
	public virtual void BasePrepare () {
		Debug.Log("ScrollItem.BasePrepare");
	}
}
