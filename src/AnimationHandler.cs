/*
 * Relays calls to the scene's PayOutManager, which it looks up with FindObjectOfType on every
 * call. It can also switch off the Animator on its own GameObject. The two pack methods enable the
 * first and second entries of PayOutManager._BeltPack.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		
    }

    public void StopAnimation()
    {
        gameObject.GetComponent<Animator>().enabled = false;
    }

    public void ActiveBeltBtn()
    {
        FindObjectOfType<PayOutManager>().ActiveBeltBtn();
    }
    
    public void ChangeBeltBtn()
    {
        FindObjectOfType<PayOutManager>().ChangeBeltImg();
    }

    public void ScannerBtn()
    {
        FindObjectOfType<PayOutManager>().ActiveScannerBtn();   
    }
    
    public void CompleteProcess()
    {
        FindObjectOfType<PayOutManager>().CompleteTheProcess();   
    }
    
    public void ActivePack1()
    {
        // _BeltPack must hold at least two entries, because ActivePack2 uses index 1.
        FindObjectOfType<PayOutManager>()._BeltPack[0].SetActive(true);   
    }
    
    public void ActivePack2()
    {
        FindObjectOfType<PayOutManager>()._BeltPack[1].SetActive(true);   
    }
}
