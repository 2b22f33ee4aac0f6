/*
 * Runs a checkout scene. Customers, the children of _CustomerParent, slide in one at a time, have
 * their items handled through machine buttons and animations, and are paid in carrots through a
 * popup before sliding out. SetCustomer picks the next child and starts MoveInCustomer, which
 * waits on the _MoveNext and MoveOut flags set by CompleteTheProcess and SetCustomerItem.
 * ChangeBtn changes which machine the shared _Swtich1, _Animation1 and _Machine1Hand fields point
 * at, so the click handlers act on the current machine. After the last customer, the next button
 * appears and a level key is saved.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PayOutManager : MonoBehaviour
{

    [Header("Animations")]
    public GameObject _Swtich1, _Swtich2, _Swtich3, _BeltBtn, _Animation1, _Animation2;
    public GameObject _CarrotPanel, _CarrotPanelParent, _CarrotBtn;
    public GameObject[] _CustomerPack;
    public Sprite[] _BeltBtnSprt, _CarrotBtnSprt, _CustomerSprt, _ItemSprt;
    public bool _IsPackit2;
    public GameObject[] _BeltPack;
    public GameObject[] _PackJumpPos;
    public Text _CarrotText;
    public GameObject _Customer, _CustomerParent, _AnimatePacket;
    /// <summary>
    /// Also the number of belt packs shown and jumped per customer, so _BeltPack and _PackJumpPos
    /// need at least this many entries.
    /// </summary>
    public int _CurrentCustomerItemNum = 2; // for customer display items
    private int _TotalCustomer;
    public int _HowManyCustomer = 1;
    private int[] _EachCustomerIndex;
    private int[] _TotalItemForEachC;
    public int _ItemNum = 1;
    private int _CustomerItem = 1;
    private int[] _itemImg1Index, _itemImg2Index;
    private int _CurrentCustomer=0;
    public GameObject _Machine1Hand, _Machine2Hand, _BeltBtnHand,_machineHand3;
    public GameObject _NextBTn;
    /// <summary>
    /// Hold the first machine's switch, animator and hand, captured in Start, so ChangeBtn can
    /// restore them after pointing the public fields at the second machine.
    /// </summary>
    GameObject _TempObj1, _TempObjAnim1, _TempObjHand1;
    private bool _IsFirst = true;
    /// <summary>
    /// Handshake flags for MoveInCustomer: _MoveNext releases the customer from x 0, and MoveOut
    /// releases it from x 332.
    /// </summary>
    public bool _MoveNext;
    public bool MoveOut;
    public int _CarrotCount = 0;
    private int _CountProcess = 0;
    public int _totalCarrot = 0;
    GameObject _TempPanel;
    private int _CountCustomer=0;
    IEnumerator Start()
    {
        ElneRexAds.Show_Interstatial();
        CheckSound();
        _IsPackit2 = true;
        yield return new WaitForSeconds(0.1f);
        _TempObj1 = _Swtich1;
        _TempObjAnim1 = _Animation1;
        _TempObjHand1 = _Machine1Hand;
        SetCustomer();
    }

    private void SetCustomer()
    {
        if (_CurrentCustomer < _CustomerParent.transform.childCount)
        {
            // StartCoroutine runs MoveInCustomer up to its first yield at once, so its MoveOut =
            // false comes before SetCustomerItem below; a customer with no items therefore leaves
            // MoveOut true.
            _Customer = _CustomerParent.transform.GetChild(_CurrentCustomer).gameObject;
            StartCoroutine(MoveInCustomer());
            _CurrentCustomer++;
            // Each customer's items start again at child 1, and its belt packs at the first.
            _CustomerItem = 1;
            _CountProcess = 0;
            SetCustomerItem();
            PlayerPrefs.SetInt(_Customer.name, 0);
            PlayerPrefs.SetInt(_Customer.name+ "Item1", 0);
            PlayerPrefs.SetInt(_Customer.name + "Item2", 66);
        }
        else
        {
            print("Scene Complete");
            _NextBTn.SetActive(true);
            // Integer Random.Range excludes the upper bound, so this plays one of Sound1 to
            // Sound8.
            SoundPlay("Sound"+Random.Range(1,9));
            ParticlePlay("LevelComplPart");
            PlayerPrefs.SetInt("b-" + (MarketManager._ActiveLevel + 1), 1);
        }
    }

    /// <summary>
    /// Items are the customer's children from index 1 to childCount - 3, because the last two
    /// children are the images shown in CloaseCarrotPopUp. With 5 children, calls enable colliders
    /// on children 1 and 2, and the third call sets MoveOut.
    /// </summary>
    private void SetCustomerItem()
    {
        if (_CustomerItem < _Customer.transform.childCount - 2)
        {
            _Customer.transform.GetChild(_CustomerItem).GetComponent<BoxCollider>().enabled=true;
            _CustomerItem++;
        }
        else
        {
            MoveOut = true;
        }
    }

    private IEnumerator MoveInCustomer()
    {
        // Each move is a 2 second tween, to x 0, then 332, then 655. The 2 second wait lets the
        // exit finish before the next customer starts.
        _Customer.transform.DOLocalMoveX(0, 2);
        MoveOut = false;
        yield return new WaitUntil(()=>_MoveNext==true);
        _MoveNext = false;
        _Customer.transform.DOLocalMoveX(332, 2);
        yield return new WaitUntil(() => MoveOut == true);
        _Customer.transform.DOLocalMoveX(655, 2);
        yield return new WaitForSeconds(2);
        print("Call next");
        // Cleared before the next customer is set up, so a MoveOut set by its SetCustomerItem stays.
        MoveOut = false;
        SetCustomer();
        yield return new WaitForSeconds(1);
    }


    public void ChangeBtn()
    {
        // Whichever branch runs, the chosen switch and its hand are re-enabled for the next press.
        if (_IsPackit2)
        {
            _Swtich1 = _Swtich2;
            _Animation1 = _Animation2;
            _Machine1Hand = _Machine2Hand;
            _Swtich1.GetComponent<Button>().enabled = true;
            _Machine1Hand.SetActive(true);
        }
        else
        {
            _Swtich1 = _TempObj1;
            _Animation1 = _TempObjAnim1;
            _Machine1Hand = _TempObjHand1;
            _Swtich1.GetComponent<Button>().enabled = true;
            _Machine1Hand.SetActive(true);
        }
    }
    public void OnClickSwtich1()
    {
        SoundPlay("random" + Random.Range(1, 15));
        // The button is disabled and its hint hand hidden until ChangeBtn re-enables them. Rebind
        // resets the animator so the animation replays from its start state.
        _Swtich1.GetComponent<Button>().enabled = false;
        _Machine1Hand.SetActive(false);
        if (_IsFirst)
        {
            _IsFirst = false;
            _Animation1.GetComponent<Animator>().enabled = true;
            _Animation1.GetComponent<Animator>().Rebind();
        }
        _Animation1.GetComponent<Animator>().enabled = true;
        _Animation1.GetComponent<Animator>().Rebind();
    }

    public void OnClickBeltBtn()
    {
        SoundPlay("random" + Random.Range(1, 15));
        _BeltBtn.GetComponent<Button>().enabled = false;
        // Shows pressed sprite 1 until ChangeBeltImg restores sprite 0.
        _BeltBtn.GetComponent<Button>().GetComponent<Image>().sprite = _BeltBtnSprt[1];
        _Animation1.GetComponent<Animator>().enabled = true;
        _BeltBtnHand.SetActive(false);
    }
    public void OnClickScannerBtn()
    {
        SoundPlay("random" + Random.Range(1, 15));
        _Swtich3.GetComponent<Button>().enabled = false;
        _Animation1.GetComponent<Animator>().enabled = true;
        _machineHand3.SetActive(false);
    }

    public void ChangeBeltImg()
    {
        _BeltBtn.GetComponent<Button>().GetComponent<Image>().sprite = _BeltBtnSprt[0];
    }
    public void ActiveScannerBtn()
    {
        _Swtich3.GetComponent<Button>().enabled = true;
        _machineHand3.SetActive(true);
    }

    public void ActiveBeltBtn()
    {
        _BeltBtnHand.SetActive(true);
        _BeltBtn.GetComponent<Button>().enabled = true;
    }
    public void CompleteTheProcess()
    {
        print("Customer Done");
        // Starting by name lets the coroutine be stopped by the same string. _MoveNext moves the
        // customer on to x 332 while the popup opens.
        StartCoroutine("StartPayOut");
        _MoveNext = true;
    }

    public IEnumerator StartPayOut()
    {
        _CarrotBtn.GetComponent<Image>().sprite = _CarrotBtnSprt[1];
        // Gives 3 to 7 carrots, so the panel's child 1 needs at least 7 children.
        int _HowMuchCarrotShow = Random.Range(3,8);
        _totalCarrot = _HowMuchCarrotShow;
        _CarrotText.text = _HowMuchCarrotShow + string.Empty;
        _TempPanel = Instantiate(_CarrotPanel,_CarrotPanelParent.transform);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < _HowMuchCarrotShow; i++)
        {
            _TempPanel.transform.GetChild(1).transform.GetChild(i).GetComponent<Image>().enabled=true;
            _TempPanel.transform.GetChild(1).GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
        _TempPanel.SetActive(true);
    }

    public IEnumerator CloaseCarrotPopUp()
    {
        // After 1.4 s in all, the popup is removed, the customer's next item is enabled (or
        // MoveOut is set when none remain), the first two belt packs are hidden, and the
        // customer's last two images are shown.
        yield return new WaitForSeconds(1.2f);
        _CarrotBtn.GetComponent<Image>().sprite = _CarrotBtnSprt[0];
        yield return new WaitForSeconds(0.2f);
        _TempPanel.SetActive(false);
        Destroy(_TempPanel);
        SetCustomerItem();
        _BeltPack[0].SetActive(false);
        _BeltPack[1].SetActive(false);
        _Customer.transform.GetChild(_Customer.transform.childCount-1).GetComponent<Image>().enabled=true;
        _Customer.transform.GetChild(_Customer.transform.childCount-2).GetComponent<Image>().enabled=true;
    }
    private void ItemDone()
    {
        // _CountProcess is reset in SetCustomer. With _CurrentCustomerItemNum 2, the first two
        // calls show belt packs 0 and 1 and set _IsFirst, and the third starts the jump.
        if (_CountProcess< _CurrentCustomerItemNum)
        {
            print("Call Item for second Time");
            _BeltPack[_CountProcess].SetActive(true);
            _IsFirst = true;
        }
        else
        {
            print("Pack Jump Now");
            StartCoroutine("JumpPackToCustomer");
        }
        _CountProcess++;
    }

    IEnumerator JumpPackToCustomer()
    {
        for (int i = 0; i < _CurrentCustomerItemNum; i++)
        {
            // Each pack jumps once, with power 1 over 1 second, to its matching _PackJumpPos.
            _BeltPack[i].transform.DOJump(_PackJumpPos[i].transform.position,1,1,1);
        }
        yield return new WaitForSeconds(2);
        // Both branches only log a message.
        if (_CountCustomer < _HowManyCustomer)
        {
            print("Call NExt customer");
        }
        else
        {
            print("Call NExt Btn");
        }
    }
    private void SoundPlay(string _SoundName)
    {
        // The object is looked up by name. Nothing plays if it is missing or has no AudioSource.
        if (GameObject.Find(_SoundName) && GameObject.Find(_SoundName).GetComponent<AudioSource>())
        {
            GameObject.Find(_SoundName).GetComponent<AudioSource>().Play();
        }
    }
    private void ParticlePlay(string _PartName)
    {
        if (GameObject.Find(_PartName) && GameObject.Find(_PartName).GetComponent<ParticleSystem>())
        {
            GameObject.Find(_PartName).GetComponent<ParticleSystem>().Play();
        }
    }
    void CheckSound()
    {
        // FindObjectsOfType returns only active objects, so sources on inactive ones keep their
        // state. SoundOff 1 disables the rest, and any other value, including 0 when unset,
        // enables them.
        if (PlayerPrefs.GetInt("SoundOff") == 1)
        {
            foreach (AudioSource indivAsource in FindObjectsOfType<AudioSource>())
            {
                indivAsource.enabled = false;
            }
        }
        else
        {
            foreach (AudioSource indivAsource in FindObjectsOfType<AudioSource>())
            {
                indivAsource.enabled = true ;
            }
        }
    }
}
