/*
 * Runs the last factory scene. Start shows an interstitial ad and applies the saved sound setting.
 * ActiveNext reveals the next button, stores UnlockMarket = 1 in PlayerPrefs, and plays a random
 * completion sound and particle effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Factory8Manager : MonoBehaviour
{
    public int _CountTotal;
    public GameObject _Nextbtn;
    void Start()
    {
        ElneRexAds.Show_Interstatial();
        CheckSound();
    }
    public void ActiveNext()
    {
        _Nextbtn.SetActive(true);
        PlayerPrefs.SetInt("UnlockMarket", 1);
        // Integer Range excludes 9, so one of Sound1 through Sound8 plays.
        SoundPlay("Sound" + UnityEngine.Random.Range(1, 9));
        ParticlePlay("LevelComplPart");
    }
    void OnClickNext()
    {
        SceneManager.LoadScene("");
    }

    /// <summary>
    /// A name that matches no active object, or an object without an AudioSource, is skipped.
    /// </summary>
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
    /// <summary>
    /// With SoundOff equal to 1, every active AudioSource is disabled; any other value enables them
    /// all.
    /// </summary>
    void CheckSound()
    {
        if (PlayerPrefs.GetInt("SoundOff") == 1)
        {
            foreach (AudioSource _Audio in FindObjectsOfType<AudioSource>())
            {


                _Audio.enabled = false;

            }
        }
        else
        {
            foreach (AudioSource _Audio in FindObjectsOfType<AudioSource>())
            {


                _Audio.enabled = true;
            }
        }
    }
}
