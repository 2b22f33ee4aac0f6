/*
 * Drags a sprite with the mouse and, on release, returns it to the local position that Start
 * captured, restoring its sorting order and resuming its iTween animation. In the Game2 scene, an
 * object named game2 that is dragged into a target rectangle snaps into place instead. Down, move
 * and up events let other code react.
 */
using UnityEngine;
using System;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp fire only on objects that have a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class dg : MonoBehaviour {
	
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 myPos;

    private int flag1, flag2;
    public int Sortorder;
    private int flagb;
    public  Vector3 Pos;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void Start () {
        myPos = transform.localPosition;
        Sortorder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
    }

    void OnMouseDown()
    {
        // The offset keeps the grab point, so the sprite moves with the cursor instead of jumping
        // its pivot to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
        // Pausing iTween stops a running tween from pulling the sprite away while it is held.
        iTween.Pause(gameObject);
        // In Game2, dragging the object named game2 shows empty1 at half alpha as a drop target.
        if(Application.loadedLevelName == "Game2"&& transform.name== "game2" )
        {
            GameObject.Find("empty1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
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
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, -1.0f);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
        iTween.Pause(gameObject);
        if (Application.loadedLevelName == "Game2")
        {
            if (transform.name == "game2")
            {
                // Inside the rectangle from x -0.52 to 1.69 and y 0.87 to 3.99, the piece snaps to
                // local (1.04, 1.06) and the hint hides. Removing this component means OnMouseUp
                // does not run, so the piece stays snapped instead of returning to myPos.
                if (gameObject.transform.position.x > -0.52f)
                {
                    if (gameObject.transform.position.x < 1.69f)
                    {
                        if (gameObject.transform.position.y > 0.87f)
                        {
                            if (gameObject.transform.position.y < 3.99f)
                            {
                                GameObject.Find("empty1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                                Destroy(gameObject.GetComponent<dg>());
                                gameObject.transform.localPosition = new Vector3(1.04f, 1.06f);
                            }
                        }
                    }
                }
            }

            // Pos records the position on a drag frame where flag1 is 0. When the position later
            // differs, both flags clear so the next frame records it again.
            if (flag1 == 0)
            {
                Pos = this.transform.position;
                flag1 = 1;
            }
            if (Pos != transform.position)
            {
                flag1 = 0;
                flag2 = 0;
            }
            if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }
        }
        
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sortorder;
        iTween.Resume(gameObject);
        this.gameObject.transform.localPosition = myPos;
        if (Application.loadedLevelName == "Game2" && transform.name == "game2")
        {
            GameObject.Find("empty1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        
    }
}
