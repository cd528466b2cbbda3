/*
 * Anchors this object's renderer to an edge or corner of the main camera's view or to the world
 * origin, and for two anchors also sets its scale. setPos runs on each enable. It measures the
 * renderer's half-size and converts the screen's bottom-left and top-right pixels to world points
 * with z dropped. It then turns the fractional offsets into world distances and takes the branch
 * for myOrientation.
 */
using UnityEngine;


public class setInScreen : MonoBehaviour {
	public enum orientation
	{
		left,right,top,bottom,leftTop,leftBottom,rightTop,rightBottom,center,inBetween,fullScreen
	};
	public orientation myOrientation;

	//ONLY FOR inBetween
	public float posFromLeft;//[0-1]
	public float posFromBottom;//[0-1]
	public float scaleX;//[0-1]
	public float scaleY;//[0-1]
	public float screenWidth;
	public float screenHeight;
	
	public float offsetX;//[0-1]
	public float offsetY;//[0-1]

	Vector3 screenMin, screenMax;
	
	float Aspect_ratio;

	void Awake() {
		

	}
	void OnEnable()
	{
		setPos ();
	}
	public void setPos()
	{
		// Center minus min is half the renderer's world width (and below, height), so an edge
		// anchor puts the object's border on the screen edge rather than its centre.
		float sx = GetComponent<Renderer> ().bounds.center.x - GetComponent<Renderer> ().bounds.min.x;
		float sy = GetComponent<Renderer> ().bounds.center.y - GetComponent<Renderer> ().bounds.min.y;
		screenMin = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0));
		screenMax = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		screenMin = new Vector3 (screenMin.x, screenMin.y, 0);
		screenMax = new Vector3 (screenMax.x, screenMax.y, 0);
		
		
		// Example: visible x runs from -8.9 to 8.9, offsetX is 0.1 and sx is 1. This gives 1.78,
		// so the left anchor below puts x at -8.9 + 1 + 1.78 = -6.12.
		float offsetAdditionalX = offsetX * (screenMax.x - screenMin.x);
		float offsetAdditionalY = offsetY * (screenMax.y - screenMin.y);
		
		if (myOrientation == orientation.center) {
			transform.position = Vector3.zero;
		}

		else if (myOrientation == orientation.left) {
			
			transform.position = new Vector3 (screenMin.x + sx + offsetAdditionalX, 0, 0);
		}
		else if (myOrientation == orientation.right) {
			
			transform.position = new Vector3 (screenMax.x - sx - offsetAdditionalX, 0, 10);
		}
		else if (myOrientation == orientation.top) {
			
			transform.position = new Vector3 (0, screenMax.y - sy - offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.bottom) {
			
			transform.position = new Vector3 (0, screenMin.y + sy + offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.leftTop) {
			
			transform.position = new Vector3 (screenMin.x + sx + offsetAdditionalX, screenMax.y - sy - offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.leftBottom) {
			
			transform.position = new Vector3 (screenMin.x + sx + offsetAdditionalX, screenMin.y + sy + offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.rightTop) {
			
			transform.position = new Vector3 (screenMax.x - sx - offsetAdditionalX, screenMax.y - sy - offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.rightBottom) {
			
			transform.position = new Vector3 (screenMax.x - sx - offsetAdditionalX, screenMin.y + sy + offsetAdditionalY, 0);
		}
		else if (myOrientation == orientation.inBetween) {
			
			// Uses the screenWidth and screenHeight fields as set on the component, not the
			// measured screen extents, and takes the scale straight from scaleX and scaleY.
			transform.position = new Vector3 (screenMin.x + screenWidth * posFromLeft, screenMin.y + screenHeight * posFromBottom, 0);
			
			transform.localScale = new Vector3 (scaleX, scaleY, 1);
		}
		else if (myOrientation == orientation.fullScreen) {
			
			transform.position = new Vector3 (0, 0, 0);
			// Example: orthographicSize 5 and a texture 1000 pixels high give 5 * 200 / 1000 = 1.
			// The width term also multiplies by the screen aspect, cast to float so the division
			// does not truncate.
			float ypol=(Camera.main.orthographicSize*200)/GetComponent<SpriteRenderer>().sprite.texture.height;
			float xpol=(Camera.main.orthographicSize*200*((float)Screen.width/Screen.height))/GetComponent<SpriteRenderer>().sprite.texture.width;	
			transform.localScale = new Vector3 (xpol, ypol, 1.0f);


		}
		
	}
	
	
}
