/*
 * Runs one round of a factory scene. Tapping a rabbit button unlocks its matching machine button,
 * and tapping that machine pours liquid for five seconds. After three pours the next button
 * appears. The saved PlayerPrefs value "SceneCounter" chooses which mold sprites show and counts
 * how many times this scene has been replayed. Start slides the item grids in over two seconds and
 * only then enables the buttons, while sounds and particles are found by GameObject name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;


public class Factory7Manager : MonoBehaviour
{
    /// <summary>
    /// _RabitBtn, _MachineBtn, _RabitBtnHand, _MachineBtnHand and _Liquid are read at the same
    /// zero-based slot, which the click handlers reach from a one-based index.
    /// </summary>
    public GameObject[] _RabitBtn;
    public GameObject[] _MachineBtn;
    public GameObject[] _RabitBtnHand;
    public GameObject[] _MachineBtnHand;
    public GameObject[] _Liquid;
    public Sprite _RabitBtnSprt;
    public Sprite[] _EmptyMolds;
    public Sprite[] _FullMolds;
    public GameObject _NextBtn;
    public GameObject[] _Btns;
    public GameObject[] _HandleBtns;
    public GameObject[] _BtnsHands;
    public GameObject[] _MoveItemGrid;
    /// <summary>
    /// Counts finished pours; only a value of exactly 3 reveals the next button.
    /// </summary>
    int _CountForNext;
    void Start()
    {
        ElneRexAds.Show_Interstatial();
        CheckSound();
        // A first run starts the counter at 1, so the mold lookup index 1 - 1 = 0 is in range.
        if (!PlayerPrefs.HasKey("SceneCounter"))
        {
            PlayerPrefs.SetInt("SceneCounter", 1);
        }
        print("Mode Name : " + PlayerPrefs.GetInt("SceneCounter"));
        SetCurrentMolds();
        _MoveItemGrid[0].transform.DOLocalMoveX(0, 2);
        _MoveItemGrid[1].transform.DOLocalMoveX(0, 2);
        _MoveItemGrid[2].transform.DOLocalMoveX(210.8f, 2);
        _MoveItemGrid[3].transform.DOLocalMoveX(427, 2);
        // The two-second delay matches the grid tweens, so buttons turn on only after the slide-in
        // ends.
        Invoke("StartThisScene", 2);
    }
    void StartThisScene()
    {
        for (int i = 0; i < _Btns.Length; i++)
        {
            _Btns[i].GetComponent<tk2dButton>().enabled = true;
            _BtnsHands[i].SetActive(true);
        }
        for (int i = 0; i < _HandleBtns.Length; i++)
        {
            _HandleBtns[i].SetActive(false);
            // Handle button i pairs with grid i + 1, so with four grids this loop reaches at most
            // three handles.
            _MoveItemGrid[i + 1].transform.GetChild(0).GetComponent<Image>().enabled = true;

        }

    }


    /// <summary>
    /// Every machine gets the same empty and full mold for the current round, on children 2 and 3;
    /// for example, counter 3 reads element 2 of both sprite arrays.
    /// </summary>
    void SetCurrentMolds()
    {
        for (int i = 0; i < _RabitBtn.Length; i++)
        {
            _MachineBtn[i].transform.GetChild(2).GetComponent<Image>().sprite = _EmptyMolds[PlayerPrefs.GetInt("SceneCounter") - 1];
            _MachineBtn[i].transform.GetChild(3).GetComponent<Image>().sprite = _FullMolds[PlayerPrefs.GetInt("SceneCounter") - 1];
        }
    }
    /// <summary>
    /// Index 1 maps to slot 0. Disabling the rabbit button and enabling the machine button enforces
    /// the rabbit-then-machine order.
    /// </summary>
    void OnClickRabitBtn(int index)
    {


        _RabitBtn[index - 1].GetComponent<SpriteRenderer>().sprite = _RabitBtnSprt;
        _RabitBtn[index - 1].GetComponent<tk2dButton>().enabled = false;
        _RabitBtnHand[index - 1].SetActive(false);
        _MachineBtnHand[index - 1].SetActive(true);
        _MachineBtn[index - 1].GetComponent<Button>().enabled = true;
    }
    public void OnClickMachineBtn(int index)
    {
        StartCoroutine(MachineBtn(index));
        _MachineBtnHand[index - 1].SetActive(false);
        // For index 1 this plays the objects named "pour_liquid1" and "BtnPart1".
        SoundPlay("pour_liquid" + index);
        ParticlePlay("BtnPart" + index);

    }
    IEnumerator StopSound( int index)
    {
        yield return new WaitForSeconds(5);
        GameObject.Find("pour_liquid" + index).GetComponent<AudioSource>().Stop();
    }
    IEnumerator MachineBtn(int index)
    { 
        // Disabling the button first stops a second click from starting another coroutine and
        // counting the same machine twice.
        _MachineBtn[index - 1].GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(.5f);
        _MachineBtn[index - 1].GetComponent<Animator>().enabled = true;
        _Liquid[index - 1].SetActive(true);
        yield return new WaitForSeconds(5);
        _Liquid[index - 1].SetActive(false);
        // Integer Range excludes its upper bound, so this picks random1 through random14.
        SoundPlay("random" + UnityEngine.Random.Range(1, 15));
        ParticlePlay("Part" + index);
        _CountForNext++;
        if (_CountForNext == 3)
        {
            _NextBtn.SetActive(true);
            SoundPlay("Sound" + UnityEngine.Random.Range(1, 9));
            ParticlePlay("LevelComplPart");
        }
    }


    void OnClickNextBtn()
    {
        // The counter runs from 1 to 5, so this scene plays five rounds before FactoryScene8 loads
        // and the counter is reset to 1. LoadScene completes on the next frame, so the lines after
        // it still run.
        if (PlayerPrefs.GetInt("SceneCounter") < 5)
        {

            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            int _count = PlayerPrefs.GetInt("SceneCounter");
            _count++;
            PlayerPrefs.SetInt("SceneCounter", _count);


        }
        else
        {

            SceneManager.LoadScene("FactoryScene8");
            PlayerPrefs.SetInt("SceneCounter", 1);

        }
    }


    /// <summary>
    /// GameObject.Find only sees active objects, so a missing name or component is skipped without
    /// error.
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
    /// Applies the saved SoundOff flag to every AudioSource that is active when Start runs.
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
