/*
 * Static front end for ads. Awake copies inspector IDs into static fields. Each show or hide call
 * looks up the scene's AdsManager with FindObjectOfType and forwards to the matching method, so an
 * AdsManager must be present when these run. ShowBanner turns a BannerPosition value into one of
 * eight banner placement calls.
 */
using UnityEngine;

public class ElneRexAds : MonoBehaviour
{
    public string AndroidAppID;
    public string AndroidBannerID;
    public string AndroidInterstatialID;

    public string AndroidRewardedID;
    public string IOSAppID;
    public string IOSBannerID;
    public string IOSInterstatialID;

    public string IOSRewardedID;
    public string UnityAndroidID;
    public string UnityIOS_ID;

    /// <summary>
    /// These statics are shared across instances; whichever ElneRexAds runs Awake last sets them.
    /// </summary>
    public static string app_id;
    public static string banner_id;
    public static string interstatial_id;
    public static string rewarded_id;

    public static string unity_ad_id;

    public enum BannerPosition
    {
        TopSmart,
        BottomSmart,

        TopLeft,
        TopCcenter,
        TopRight,

        BottomLeft,
        BottomRight,
        BottomCenter
    }

    private void Awake()
    {
        // The statics stay unset until some ElneRexAds instance has run Awake.
        app_id = AndroidAppID;
        banner_id = AndroidBannerID;
        interstatial_id = AndroidInterstatialID;
        rewarded_id = AndroidRewardedID;
        unity_ad_id = UnityAndroidID;
    }

    // Banner Functions
    public static void ShowBanner(BannerPosition pos)
    {
        // Each enum member maps to one AdsManager banner method; the default branch only logs, for
        // values outside the eight declared ones.
        switch (pos)
        {
            case BannerPosition.TopSmart:
                FindObjectOfType<AdsManager>().Banner_Top_Smart();
                break;
            case BannerPosition.BottomSmart:
                FindObjectOfType<AdsManager>().Banner_Bottom_Smart();
                break;
            case BannerPosition.TopLeft:
                FindObjectOfType<AdsManager>().Banner_Top_Left();
                break;
            case BannerPosition.TopRight:
                FindObjectOfType<AdsManager>().Banner_Top_Right();
                break;
            case BannerPosition.TopCcenter:
                FindObjectOfType<AdsManager>().Banner_Top_Center();
                break;
            case BannerPosition.BottomLeft:
                FindObjectOfType<AdsManager>().Banner_Bottom_Left();
                break;
            case BannerPosition.BottomRight:
                FindObjectOfType<AdsManager>().Banner_Bottom_Right();
                break;
            case BannerPosition.BottomCenter:
                FindObjectOfType<AdsManager>().Banner_Bottom_Center();
                break;

            default:
                Debug.Log("Default Banner");
                break;
        }
    }

    public static void Hide_Banner()
    {
        FindObjectOfType<AdsManager>().Hide_Banner();
    }

// Interstatial
    public static void Show_Interstatial()
    {
        FindObjectOfType<AdsManager>().show_interstatial();
    }

// Rewarded
    public void Show_Rewarded_Video()
    {
        // Unlike the other entry points, this is an instance method, so callers need an ElneRexAds
        // reference.
        FindObjectOfType<AdsManager>().Show_Rewarded_Video();
    }

// Unity_Video_Ad
    public static void Show_Unity_video_Ad()
    {
        FindObjectOfType<AdsManager>().Show_Unity_Video_Ad();
    }
}
