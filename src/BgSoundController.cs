/*
 * Keeps one background-music player alive across scene loads and switches its AudioSource between
 * a menu clip and a gameplay clip on request. Awake allows only one instance, which the static
 * Instance property exposes. The Play methods then reuse that object's own AudioSource.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
    static BgSoundController instance = null;
	public static BgSoundController Instance
	{
		get
		{
			return instance;
		}
	}

    [Header ("MainMenuSound")]
    public AudioClip MainBgSound;
    public AudioClip GamePlaySound;

    void Awake ()
    {
        // A copy that appears in a later scene destroys itself and returns before
        // DontDestroyOnLoad, so only the first instance survives.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }
    void CheckSound ()
    {
        // A SoundOff value of 1 disables every active AudioSource found; any other value,
        // including 0 for a missing key, enables them.
        if (PlayerPrefs.GetInt("SoundOff") == 1) //No Sound 
        {
            AudioSource[] audios = FindObjectsOfType<AudioSource>();
            foreach (AudioSource _audio in audios)
            {
                _audio.enabled = false;
            }
        }
        else
        {
            AudioSource[] audios = FindObjectsOfType<AudioSource>();
            foreach (AudioSource _audio in audios)
            {
                _audio.enabled = true;
            }
        }
    }
    public void PlayMenuSound ()
    {
        // Both branches end with MainBgSound playing from its start, whether or not another clip
        // was running.
        if (gameObject.GetComponent<AudioSource>().isPlaying)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().clip = MainBgSound;
            gameObject.GetComponent<AudioSource>().Play();
        }
        else
        {
            gameObject.GetComponent<AudioSource>().clip = MainBgSound;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void PlayGamePlaySound()
    {
        // The same swap as PlayMenuSound, but it loads GamePlaySound into the same source.
        if (gameObject.GetComponent<AudioSource>().isPlaying)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().clip = GamePlaySound;
            gameObject.GetComponent<AudioSource>().Play();
        }
        else
        {
            gameObject.GetComponent<AudioSource>().clip = GamePlaySound;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
}
