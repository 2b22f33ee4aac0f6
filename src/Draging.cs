/*
 * Drags a 2D sprite by touch using Utility's touch-phase and position helpers, and snaps it back
 * to its start when the touch ends. While held, it can swap sprites, change sorting order and
 * toggle clickOff and clickOn; release undoes all of these.
 */
using UnityEngine;

public class Draging : MonoBehaviour
{
    Vector3 Initial_posoition;
    Vector2 offset;
    public float moveAway;
    bool check;
    public GameObject clickOff, clickOn;
    public Sprite[] spriteToChange;
    public bool changeSorting;
    public int sortingLayer;
    int initlsort;

    // Update is called once per frame
    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            // moveAway is added to the y offset so the sprite rides above the finger: with the
            // object and the touch both at y = 1 and moveAway 0.5, the sprite follows at touch y +
            // 0.5.
            offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x,
                gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);
            // check marks an active drag. It is set here and read below in the same frame, so
            // following starts on the touch's first frame.
            check = true;
            Initial_posoition = transform.position;
            if (clickOff != null)
            {
                clickOff.SetActive(false);
            }

            if (changeSorting)
            {
                initlsort = GetComponent<SpriteRenderer>().sortingOrder;
                GetComponent<SpriteRenderer>().sortingOrder = sortingLayer;
            }

            if (clickOn != null)
            {
                clickOn.SetActive(true);
            }

            // A non-empty spriteToChange must hold at least two sprites: index 1 is the held look
            // and index 0 the released one.
            if (spriteToChange.Length != 0)
            {
                GetComponent<SpriteRenderer>().sprite = spriteToChange[1];
            }
        }

        if (check)
        {
            transform.position = new Vector3(
                Utility.getPositionVector2().x + offset.x,
                Utility.getPositionVector2().y + offset.y,
                transform.position.z);
        }

        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
        {
            check = false;
            transform.position = Initial_posoition;
            if (spriteToChange.Length != 0)
            {
                GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
            }

            if (clickOff != null)
            {
                clickOff.SetActive(true);
            }

            if (changeSorting)
            {
                GetComponent<SpriteRenderer>().sortingOrder = initlsort;
            }

            if (clickOn != null)
            {
                clickOn.SetActive(false);
            }
        }
    }
}
