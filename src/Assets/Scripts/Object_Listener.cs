/*
 * Calls an assignable callback when a mouse button is released over this object, if one is set.
 */
using UnityEngine;

public class Object_Listener : MonoBehaviour {

	public delegate void objectclick();
	public objectclick OnObjectOnMouseUpAsButton;
	public objectclick OnObjectOnMouseDown;
	public objectclick un_hover;

	void OnMouseUpAsButton()
	{
		if(OnObjectOnMouseUpAsButton != null)
		{
			OnObjectOnMouseUpAsButton();
		}
	}
}
