/*
 * Counts carrots dropped into the box. When a dragged carrot enters the trigger of the object
 * named boxouter, it is removed and the next slot in _Carrot is shown. PayOutManager's shared
 * _CarrotCount then advances; once it equals _totalCarrot, the popup-closing coroutine starts and
 * the count resets.
 */
using UnityEngine;

public class CarrotColliderHandler : MonoBehaviour
{
    public GameObject[] _Carrot;
    int k;

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.name == "boxouter")
        {
            // Only the names CaritDrag1 through CaritDrag7 match.
            for (int a = 1; a < 8; a++)
            {
                if (other.name == "CaritDrag" + a)
                {
                    Destroy(other.GetComponent<Drag>());
                    Destroy(other.gameObject, 0.1f);
                    // _CarrotCount is read before it is incremented, so the first carrot shows
                    // _Carrot[0]; _Carrot needs at least _totalCarrot entries.
                    _Carrot[FindObjectOfType<PayOutManager>()._CarrotCount].SetActive(true);
                    FindObjectOfType<PayOutManager>()._CarrotCount++;
                    if (FindObjectOfType<PayOutManager>()._totalCarrot == FindObjectOfType<PayOutManager>()._CarrotCount)
                    {
                        FindObjectOfType<PayOutManager>().StartCoroutine(FindObjectOfType<PayOutManager>().CloaseCarrotPopUp());
                        // Resetting to zero lets a later round start again from _Carrot[0].
                        FindObjectOfType<PayOutManager>()._CarrotCount = 0;
                    }

                    // Random.Range with ints excludes the upper bound, so one of random1 to
                    // random14 plays.
                    SoundPlay("random" + Random.Range(1,15));
                    ParticlePlay("LevelComplPart");
                }
                    
            }
        }

    }

    void SoundPlay(string _SoundName)
    {
        if (GameObject.Find(_SoundName) && GameObject.Find(_SoundName).GetComponent<AudioSource>())
        {
            GameObject.Find(_SoundName).GetComponent<AudioSource>().Play();   
        }
    }
    
    void ParticlePlay(string _PartName)
    {
        if (GameObject.Find(_PartName) && GameObject.Find(_PartName).GetComponent<ParticleSystem>())
        {
            GameObject.Find(_PartName).GetComponent<ParticleSystem>().Play();   
        }
    }
}
