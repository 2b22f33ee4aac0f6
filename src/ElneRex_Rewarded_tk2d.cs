/*
 * Locks a tk2d sprite button behind a rewarded video and stores the unlock in PlayerPrefs under
 * the GameObject's name. Start requests a Google rewarded video. If the name is already stored as
 * 1, Start removes this script, restores full colour, drops the video icon and enables the
 * BoxCollider and tk2dButton. While the button is locked, Update tints the sprite and shows
 * lockIcon whenever neither ad source is ready. A click plays the Google video if one is loaded,
 * else the Unity Ads placement, else the popup animation. The Google path unlocks at once, and the
 * Unity path unlocks only on a Finished result.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class ElneRex_Rewarded_tk2d : MonoBehaviour
{

    private RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Unity Ads readiness as of the last Update; OnMouseDown tries it only when no Google video is
    /// loaded.
    /// </summary>
    private bool adAvailable;
    private bool has_requested = false;
    private string placementId = "rewardedVideo";
    private SpriteRenderer gameObjectRenderer;
    private BoxCollider myBoxCollider;
    public Sprite lockIcon;

    public GameObject RewardedPopUp;
    public GameObject videoIcon;
    private Sprite videoIconSprite;
    

    // Use this for initialization
    void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;

        RequestRewardBasedVideo();

        gameObjectRenderer = GetComponent<SpriteRenderer>();
        myBoxCollider = GetComponent<BoxCollider>();

        videoIconSprite = videoIcon.GetComponent<SpriteRenderer>().sprite;

        // Destroy removes the script only at the end of the frame, so the rest of this block still
        // runs.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            Destroy(GetComponent<ElneRex_Rewarded_tk2d>());
            gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
            Destroy(videoIcon);

            videoIcon = null;
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<tk2dButton>().enabled = true;


        }
    }

    private void RequestRewardBasedVideo()
    {
        // Create empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the rewarded video ad with our request.
        rewardBasedVideo.LoadAd(request, ElneRexAds.rewarded_id);
        has_requested = true;

    }

    void OnMouseDown()
    {
        Debug.Log("Clicked");
        // has_requested becomes true in Start, so in practice this branch depends only on whether
        // the Google ad is loaded.
        if (has_requested && rewardBasedVideo.IsLoaded())
        {

            rewardBasedVideo.Show();
            PlayerPrefs.SetInt(gameObject.name, 1);

            Destroy(GetComponent<ElneRex_Rewarded_tk2d>());
            gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
            Destroy(videoIcon);

            videoIcon = null;
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<tk2dButton>().enabled = true;


        }
        else if (adAvailable)
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(placementId, options);
        }
        else
        {
            // Neither ad is available. Rebind resets the Animator so that RewardedPop starts from
            // the beginning on each click.
            RewardedPopUp.GetComponent<Animator>().enabled = true;
            RewardedPopUp.GetComponent<Animator>().Rebind();
            RewardedPopUp.GetComponent<Animator>().Play("RewardedPop");

        }

    }

    void Update()
    {
        // When the object has no BoxCollider this is null, and the icon and colour refresh is
        // skipped.
        if (myBoxCollider)
        {
            adAvailable = Advertisement.IsReady(placementId);

            if ((!adAvailable) && (!rewardBasedVideo.IsLoaded()))
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = lockIcon;

                // The locked tint; the other branch sets the colour back to white.
                gameObjectRenderer.color = new Color(0.23529412f, 0.19607843f, 0.19607843f, 1f);

            }
            else
            {
                videoIcon.GetComponent<SpriteRenderer>().sprite = videoIconSprite;
                gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
                
            }
        }
    }

    /// <summary>
    /// Only Finished saves the unlock and restores the button; Skipped and Failed leave it locked.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                UnityEngine.Debug.Log("-----------------------------Video completed - Offer a reward to the player-----------------------");

                PlayerPrefs.SetInt(gameObject.name, 1);

                Destroy(GetComponent<ElneRex_Rewarded_tk2d>());
                gameObjectRenderer.color = new Color(1f, 1f, 1f, 1f);
                Destroy(videoIcon);

                videoIcon = null;
                GetComponent<BoxCollider>().enabled = true;
                GetComponent<tk2dButton>().enabled = true;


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
        RequestRewardBasedVideo();
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
    }

}
