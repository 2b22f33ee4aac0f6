/*
 * Lets the player drag a sprite around and snaps it back on release. Start records its local
 * position and sorting order. Pressing or dragging raises the order to 50 and pauses its iTween
 * motion; releasing restores both, resumes the motion and returns the sprite to that position.
 * Each phase then raises its own event for listeners.
 */
using UnityEngine;
using System;
/// <summary>
/// Mouse callbacks fire only on objects with a collider, so Unity adds a BoxCollider when this
/// component is attached.
/// </summary>
[RequireComponent(typeof(BoxCollider))]  

public class dg2 : MonoBehaviour {

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 myPos;
	public int Sortorder;
	int flag1=0;
	int flag2=0;
	int flagb=0;
	public Vector3 Pos;
	void Start()
	{
		myPos=this.transform.localPosition;
		Sortorder=this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
	}
	void OnMouseDown() {
		 
		// offset keeps the gap between the grab point and the sprite's position, so the sprite
		// does not jump under the pointer when dragging starts.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)); 
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder=50;
		iTween.Pause (this.gameObject);
		if (Application.loadedLevelName == "" && transform.name == "") {
			GameObject.Find ("").GetComponent<SpriteRenderer> ().enabled = true;
		} 
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()

	{

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The sprite only follows the pointer to points at x >= 0 and y <= -0.7, and z is forced
		// to -1.
		if (curPosition.x >=0) {
			if(curPosition.y<= -0.7){
				this.gameObject.transform.position =new Vector3( curPosition.x,curPosition.y,-1);
				this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder=50;

			}
		}
		iTween.Pause (this.gameObject);
		if (Application.loadedLevelName == "" && transform.name == "") {
			if (this.gameObject.transform.position.x>(-0.52f)) {
				if (this.gameObject.transform.position.x<(1.69f)) {
					if (this.gameObject.transform.position.y>(0.87f)) {
						if (this.gameObject.transform.position.y<(3.99f)) {
							
							GameObject.Find ("").GetComponent<SpriteRenderer> ().enabled = false;
							this.gameObject.transform.localPosition=new Vector3(1.04f,1.06f);
						}
					}
				}
			}
		} 
		// Pos holds the position recorded at the last reset. In a frame where the sprite has
		// moved, flag1 is cleared, so the next drag frame records the new position.
		if (flag1==0) {
			Pos = this.transform.position;
			flag1=1;
		}
		if (Pos!=this.transform.position) {
			flag1=0;
			flag2=0;
		}
		// Listeners run only when someone has subscribed, and always after this frame's own move
		// and clamping.
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	void OnMouseUp()
	{
       	Cursor.visible = true;
		// Restoring the sorting order from Start and resetting the position to myPos means no drag
		// leaves the sprite displaced or drawn above others.
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder=Sortorder;
		iTween.Resume (this.gameObject);
		this.gameObject.transform.localPosition=myPos;
		if (Application.loadedLevelName == "" && transform.name == "") {
			GameObject.Find ("").GetComponent<SpriteRenderer> ().enabled = false;
		} 
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
