using System.Collections;
using UnityEngine;

/// <summary>
/// A market customer. An item handed over is checked against the ids this customer asks for; only a
/// wanted item gets the success sound and particles.
/// </summary>
public class CustomerHandler : MonoBehaviour
{
    public int[] _WantedItemId;

    public IEnumerator CheckItemGiveIsValid(GameObject _Item)
    {
        if (System.Array.IndexOf(_WantedItemId, _Item.GetComponent<ColliderHandler>().ItemId) >= 0)
        {
            // Int range excludes 15, so random1 to random14.
            SoundPlay("random" + Random.Range(1, 15));
            ParticlePlay("LevelComplPart");
        }
        yield break;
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
