/*
 * Extends ScrollItem with a BasePrepare override whose empty body never calls the base version.
 */
using UnityEngine;

public class Itemextend : ScrollItem {
	
	public override void BasePrepare(){
	}
}
