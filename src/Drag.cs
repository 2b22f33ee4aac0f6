/*
 * Lets the player drag a collider-bearing object with the mouse and always returns it to its
 * pickup point on release. Any drop result must therefore come from code reacting during the drag,
 * such as trigger handlers. While held, the sprite's sorting order is raised, and scene-specific
 * sounds play. In FactoryScene8, picking up a copy shows a half-transparent hint on its matching
 * target. Subscribers to the down, move and up events are called after this built-in handling.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 _OldPos;
    /// <summary>
    /// This value is restored if OnMouseUp runs before any OnMouseDown has recorded the real
    /// sorting order.
    /// </summary>
    int _OldSortingOrder = 10;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    
    private void OnMouseDown()
    {
        // The offset keeps the grab point under the pointer: with the object at x = 3 and the
        // pointer at world x = 2, offset.x is 1, and the object stays one unit right of the
        // pointer while dragged.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        _OldPos = gameObject.transform.position;

        if (transform.GetComponent<SpriteRenderer>())
        {
            _OldSortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
            // Adding 500 draws the held sprite above nearby ones; for example, order 10 becomes
            // 510 until release.
            transform.GetComponent<SpriteRenderer>().sortingOrder = _OldSortingOrder + 500;
        }

        if (SceneManager.GetActiveScene().name == "FactoryScene8")
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i +" (1)")
                {
                    // Picking up copy it-N (1) shows its target it-N at half alpha; OnMouseUp
                    // hides the target again with alpha 0.
                    GameObject.Find("it-" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                    SoundPlay("item_selection_1");
                }
            }
        }
        
        if (SceneManager.GetActiveScene().name == "FactoryScene8")
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i)
                {
                    SoundPlay("item_selection_1");
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "PayOutScene")
        {
            if (this.gameObject.tag == "Baskit")
            {
                // Integer Random.Range excludes the upper bound, so one of random1 to random14
                // plays.
                SoundPlay("random" + UnityEngine.Random.Range(1,15));
            }

        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    public void OnMouseUp()
    {
        Cursor.visible = true;
        // Release always snaps back to the position saved on press. OnMouseUp is public so
        // ColliderHandler can call it to end a drag on contact.
        gameObject.transform.position = _OldPos;
        if (transform.GetComponent<SpriteRenderer>())
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = _OldSortingOrder;
        }

        if (SceneManager.GetActiveScene().name == "FactoryScene8")
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i +" (1)")
                {
                    GameObject.Find("it-" + i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    SoundPlay("random" + UnityEngine.Random.Range(1,15));
                }
            }
        }
        
        if (SceneManager.GetActiveScene().name == "FactoryScene8")
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i)
                {
                    SoundPlay("random" + UnityEngine.Random.Range(1,15));
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "PayOutScene")
        {
            if (this.gameObject.tag == "Baskit")
            {
                SoundPlay("random" + UnityEngine.Random.Range(1,15));
            }

        }

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
    
    void SoundPlay(string _SoundName)
    {
        if (GameObject.Find(_SoundName) && GameObject.Find(_SoundName).GetComponent<AudioSource>())
        {
            GameObject.Find(_SoundName).GetComponent<AudioSource>().Play();   
        }
    }
}
