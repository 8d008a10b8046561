/*
 * Applies the Inspector's sorting layer and order to this object's renderer at start.
 */
using UnityEngine;

public class parti : MonoBehaviour {
	public int order;
	public string layer = string.Empty;
	void Start () {
		gameObject.renderer.sortingLayerName = layer;
		gameObject.renderer.sortingOrder = order;
	}
}
