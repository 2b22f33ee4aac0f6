/*
 * Toggles global audio on or off, saves the choice in PlayerPrefs under "sounds" and swaps the
 * button sprite to match; each toggle rebuilds the button's Button component so that its next
 * click runs the opposite action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoundHalper : MonoBehaviour
{
    public Sprite _OnSound;
    public Sprite _OffSound;
    public GameObject _SoundButton;
    /// <summary>
    /// Static flag shared by all instances; only the first instance to reach Start is kept across
    /// scene loads.
    /// </summary>
    static bool _Instance;
    public AudioClip _OnSundClip;
    public AudioClip _OffSoundClip;
    void Awake()
    {
        // Defaults to sound on when no preference exists, so on a first run the check below finds
        // 1.
        if (!PlayerPrefs.HasKey("sounds"))
        {
            PlayerPrefs.SetInt("sounds", 1);
        }
        if (PlayerPrefs.GetInt("sounds") == 0)
        {
            _SoundButton.GetComponent<Image>().sprite = _OffSound;
            AudioListener.volume = 0;
            StartCoroutine(ChangeBtnToEnable());
        }
        if (PlayerPrefs.GetInt("sounds") == 1)
        {
            StartCoroutine(ChangeBtnToDisAble());
            _SoundButton.GetComponent<Image>().sprite = _OnSound;
            AudioListener.volume = 1;
        }

    }
    private void Start()
    {
        if (!_Instance)
        {
            _Instance = true;
            DontDestroyOnLoad(this.gameObject);
        }
    }
    public void Disable_Sound()
    {
        _SoundButton.GetComponent<Image>().sprite = _OffSound;
        AudioListener.volume = 0;
        StartCoroutine(ChangeBtnToEnable());
        PlayerPrefs.SetInt("sounds", 0);
    }
    public void Enable_Sound()
    {
        _SoundButton.GetComponent<Image>().sprite = _OnSound;
        AudioListener.volume = 1;
        StartCoroutine(ChangeBtnToDisAble());
        PlayerPrefs.SetInt("sounds", 1);
    }
    IEnumerator ChangeBtnToEnable()
    {
        // The Button is destroyed, then added back after 0.1 seconds with one new listener, so a
        // click reaches only the opposite toggle.
        Destroy(_SoundButton.GetComponent<Button>());
        yield return new WaitForSeconds(0.1f);
        _SoundButton.AddComponent<Button>();
        _SoundButton.GetComponent<Button>().onClick.AddListener(delegate { Enable_Sound(); });
    }
    IEnumerator ChangeBtnToDisAble()
    {
        Destroy(_SoundButton.GetComponent<Button>());
        yield return new WaitForSeconds(0.1f);
        _SoundButton.AddComponent<Button>();
        _SoundButton.GetComponent<Button>().onClick.AddListener(delegate { Disable_Sound(); });
    }

   

}
