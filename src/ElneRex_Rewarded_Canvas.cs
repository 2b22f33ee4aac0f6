/*
 * Turns a UI button into a lock that the player removes by watching a rewarded video, and records
 * the unlock in PlayerPrefs under the GameObject's name. Start requests a Google rewarded video.
 * If the name is already stored as 1, Start enables the parent button and destroys this object;
 * otherwise it disables the parent button and wires the click to ShowAd. Each frame, Update sets
 * the video icon to its own sprite or to lockIcon depending on whether either ad source is ready,
 * and ShowAd uses that flag to open the watch-video popup or the no-internet popup. Confirming the
 * popup plays the Google ad if one is loaded, and otherwise falls back to Unity Ads.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using System.Collections;

/// <summary>
/// Start gets its Button through GetComponent, and this attribute makes sure one is present.
/// </summary>
[RequireComponent(typeof(Button))]
public class ElneRex_Rewarded_Canvas : MonoBehaviour
{
    /// <summary>
    /// This is the SDK singleton, not a per-button object, so every button on screen loads into and
    /// listens on the same instance.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;
    private Button myButton;
    public GameObject videoIcon;
    private Sprite videoIconSprite;

    public Sprite lockIcon;

    
    private bool has_requested = false;
    /// <summary>
    /// The Unity Ads placement checked in Update and played by the fallback in OnClickVideoOkBtn.
    /// </summary>
    private string placementId = "rewardedVideo";

    public GameObject _WatchVideoPopUp;
    public GameObject _InternetNoAvailbelePopUp;

    /// <summary>
    /// Update recomputes this every frame, and ShowAd reads it to pick which popup to open.
    /// </summary>
    private bool _VideoLoaded = false;

    // Use this for initialization
    void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        
            // Each button attaches its own retry handler to the shared instance, so one failure
            // makes every button request again. OnDestroy takes it off.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            RequestRewardBasedVideo();
        

        myButton = GetComponent<Button>();
        videoIconSprite = videoIcon.GetComponent<Image>().sprite;

        // A stored 1 means the reward was earned before. Any other value, including the 0 that
        // GetInt returns for a missing key, keeps the parent button locked.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            myButton.onClick.RemoveListener(ShowAd);
            myButton.interactable = true;

            gameObject.transform.parent.gameObject.GetComponent<Button>().interactable = true;
            // GameObject.Find returns the first active object with this name, which may be this
            // object itself.
            if (GameObject.Find(gameObject.name) && GameObject.Find(gameObject.name).GetComponent<Button>())
            {
                GameObject.Find(gameObject.name).GetComponent<Button>().interactable = true;
            }




            /////// Added because when Reward is rewarded watched then in next level it gots removed /////
            
            Destroy(gameObject);
        }
        else
        {
            gameObject.transform.parent.GetComponent<Button>().interactable = false;
        }

        // Destroy in the unlocked branch only takes effect at the end of the frame, so this
        // listener is still added in that case.
        if (myButton)
        {
            myButton.onClick.AddListener(ShowAd);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (myButton)
        {
            // Either source counts as available: a ready Unity Ads placement or a loaded Google
            // rewarded video.
            _VideoLoaded = Advertisement.IsReady(placementId) || rewardBasedVideo.IsLoaded();

            if (_VideoLoaded)
            {
                videoIcon.GetComponent<Image>().sprite = videoIconSprite;
            }
            else
            {
                videoIcon.GetComponent<Image>().sprite = lockIcon;
            }
        }
    }
    private void RequestRewardBasedVideo()
    {
       
        // Unlike AdsManager's requests, this one carries no child-directed tag.
        AdRequest request = new AdRequest.Builder().Build();

        
        rewardBasedVideo.LoadAd(request, ElneRexAds.rewarded_id);
       
        has_requested = true;

    }

    void ShowAd()
    {
        if (_VideoLoaded)
        {
            // The coroutines are started by their name strings, so renaming OnClickWatchVideoBtn
            // or OnClickNoInterNet means changing these strings as well.
            StartCoroutine("OnClickWatchVideoBtn");
        }
        else
        {
            StartCoroutine("OnClickNoInterNet");
        }
    }

    /// <summary>
    /// Receives the Unity Ads result from the fallback in OnClickVideoOkBtn. Only Finished saves
    /// the unlock and enables the parent button; Skipped and Failed only log and leave the button
    /// locked.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                UnityEngine.Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");

                PlayerPrefs.SetInt(gameObject.name, 1);
                if (GameObject.Find(gameObject.name) && GameObject.Find(gameObject.name).GetComponent<Button>())
                {
                    GameObject.Find(gameObject.name).GetComponent<Button>().interactable = true;
                }
                CloseWatchVideoBtn();
                gameObject.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                break;
            case ShowResult.Skipped:
                UnityEngine.Debug.LogWarning("------------------------Video was skipped - Do NOT reward the player-------------------------------");
                break;
            case ShowResult.Failed:
                UnityEngine.Debug.LogError("---------------------------------Video failed to show-------------------------------------");
                break;
        }
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
        // There is no delay or limit, so a request that keeps failing is sent again on each
        // failure event.
        RequestRewardBasedVideo();

    }
    void OnDestroy()
    {
        // RewardBasedVideoAd.Instance is the same singleton cached in Start, so this removes the
        // handler that Start added.
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    }
    IEnumerator OnClickWatchVideoBtn()
    {
        // The popup's OK and Cancel buttons are removed and added again, which drops listeners left
        // by earlier clicks on other buttons; child 1 must hold OK at index 0 and Cancel at index 1.
        if (_WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Button>())
        {
            Destroy(_WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Button>());
            Destroy(_WatchVideoPopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>());
            // Destroy only takes effect at the end of the frame, so the wait lets the old Buttons
            // go before new ones are added.
            yield return new WaitForSeconds(0.1f);
            _WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.AddComponent<Button>();
            _WatchVideoPopUp.transform.GetChild(1).GetChild(1).gameObject.AddComponent<Button>();
            _WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => { OnClickVideoOkBtn(); });
            _WatchVideoPopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseWatchVideoBtn(); });
        }
        else
        {
            _WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.AddComponent<Button>();
            _WatchVideoPopUp.transform.GetChild(1).GetChild(1).gameObject.AddComponent<Button>();
            _WatchVideoPopUp.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => { OnClickVideoOkBtn(); });
            
            _WatchVideoPopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseWatchVideoBtn(); });
        }

        _WatchVideoPopUp.SetActive(true);
    }
    void CloseWatchVideoBtn()
    {
        _WatchVideoPopUp.SetActive(false);
    }
    /// <summary>
    /// Opens the popup first, then rebuilds the Buttons at children 1 and 2 of child 1, the same
    /// way as the watch-video popup. Both rebuilt buttons only close the popup.
    /// </summary>
    IEnumerator OnClickNoInterNet()
    {
        _InternetNoAvailbelePopUp.SetActive(true);
        if (_InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>())
        {
            Destroy(_InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>());
            Destroy(_InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(2).gameObject.GetComponent<Button>());
            yield return new WaitForSeconds(0.1f);
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.AddComponent<Button>();
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(2).gameObject.AddComponent<Button>();
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseNoInterNet(); });
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(2).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseNoInterNet(); });
        }
        else
        {
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.AddComponent<Button>();
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(2).gameObject.AddComponent<Button>();
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseNoInterNet(); });
            _InternetNoAvailbelePopUp.transform.GetChild(1).GetChild(2).gameObject.GetComponent<Button>().onClick.AddListener(() => { CloseNoInterNet(); });
        }
    }
    void CloseNoInterNet()
    {
        _InternetNoAvailbelePopUp.SetActive(false);
    }
    /// <summary>
    /// On the Google path, the unlock is saved as soon as Show is called, without waiting for a
    /// reward event.
    /// </summary>
    void OnClickVideoOkBtn()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            PlayerPrefs.SetInt(gameObject.name, 1);
            myButton.onClick.RemoveListener(ShowAd);

            gameObject.transform.parent.GetComponent<Button>().interactable = true;
            CloseWatchVideoBtn();

            // Destroying only this component leaves the GameObject in place, and this component's
            // OnDestroy removes the retry handler.
            Destroy(this);
            Destroy(videoIcon);
        }
        else
        {
            // Taken when no Google ad is loaded; HandleShowResult decides on the unlock once Unity
            // Ads reports how the video ended.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(placementId, options);
        }
    }
}
