/*
 * After the base Start adapts the widget, resets the parent's UIDraggablePanel position.
 */
using UnityEngine;
public class AbstractGridWidget :  AbstractWidget{
	// Use this for initialization
	public override void Start () {	
		 base.Start();
        Transform parent = this.transform.parent;
        parent.GetComponent<UIDraggablePanel>().ResetPosition();
	}
}
