/*
 * Decides by scene what happens when a draggable item named it-1 to it-20 touches something. In
 * MarketScene, touching a Player-tagged object hands the item to that object's CustomerHandler.
 * One second later, the item goes back to its start position with a fresh Drag. In other scenes,
 * touching its copy named with a " (1)" suffix tweens the copy onto the item and counts the match
 * on Factory8Manager; the twentieth match ends the round. Start also requests an interstitial ad
 * and records the start position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ColliderHandler : MonoBehaviour
{
    public int ItemId;
    public Vector3 _oldPos;

    // Use this for initialization
    void Start()
    {
        ElneRexAds.Show_Interstatial();
        _oldPos = gameObject.transform.position;
    }

    /// <summary>
    /// Declared as IEnumerator so Unity runs it as a coroutine, which allows the one-second wait
    /// below.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (SceneManager.GetActiveScene().name == "MarketScene")
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i)
                {
                    if (other.tag == "Player")
                    {
                        // Calling OnMouseUp directly ends the drag as if released, snapping the
                        // item to Drag._OldPos before the components are removed.
                        gameObject.GetComponent<Drag>().OnMouseUp();
                        Destroy(gameObject.GetComponent<Drag>());
                        Destroy(gameObject.GetComponent<BoxCollider>());

                        other.GetComponent<CustomerHandler>().StartCoroutine(other.GetComponent<CustomerHandler>().CheckItemGiveIsValid(gameObject));
                        yield return new WaitForSeconds(1);
                        ResetDragObject(gameObject);
                    }
                        
                }
            }
        }
        else
        {
            for (int i = 1; i < 21; i++)
            {
                if (this.gameObject.name == "it-" + i)
                {
                    if (other.name == "it-" + i + " (1)")
                    {
                        GameObject.Find("Hand1").GetComponent<SpriteRenderer>().enabled = false;
                        // Giving the copy the same sorting order draws it on the item's layer as
                        // it arrives.
                        other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                        iTween.MoveTo(
                            other.gameObject,
                            iTween.Hash(
                                "position", gameObject.transform.position,
                                "easeType", iTween.EaseType.easeInBack,
                                "islocal", false,
                                "time", 1f,
                                "loopType", iTween.LoopType.none
                            )
                        );
                        // Each matching trigger entry adds one. Only the entry that makes the
                        // total exactly 20 calls ActiveNext and plays one of Sound1 to Sound8 plus
                        // the completion particles.
                        FindObjectOfType<Factory8Manager>()._CountTotal++;
                        if (FindObjectOfType<Factory8Manager>()._CountTotal == 20)
                        {
                            FindObjectOfType<Factory8Manager>().ActiveNext();
                            SoundPlay("Sound" + Random.Range(1, 9));
                            ParticlePlay("LevelComplPart");
                        }
                           
                    }
                }
            }
        }
    }

    void ResetDragObject(GameObject _Obj)
    {
        _Obj.transform.position = _oldPos;
        // Drag's RequireComponent attribute makes AddComponent<Drag> also add a new BoxCollider,
        // replacing the one destroyed earlier. That new collider is the one made a trigger below.
        _Obj.AddComponent<Drag>();
        // z is forced to 0, so a later release snaps the item back onto the z = 0 plane.
        _Obj.GetComponent<Drag>()._OldPos = new Vector3(_oldPos.x, _oldPos.y, 0);
        _Obj.GetComponent<BoxCollider>().isTrigger = true;
    }

    void ParticlePlay(string _PartName)
    {
        if (GameObject.Find(_PartName) && GameObject.Find(_PartName).GetComponent<ParticleSystem>())
        {
            GameObject.Find(_PartName).GetComponent<ParticleSystem>().Play();   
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
