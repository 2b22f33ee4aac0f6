/*
 * Drives the Menu scene through the Play wrapper and checks its behaviour. Each test starts the
 * game, sends host commands such as wait, tap, load, online, offline and send, and asserts on the
 * log text that Play.Do returns. It also reads engine state through Obj, Get, PlayerPrefs and the
 * scene manager. Play.Do returns only what was printed since its previous call, so each string
 * assertion covers just the commands passed in that call. The tests cover ad start-up, banners,
 * interstitials and rewarded videos, level locks that a video opens, the market payout, and the
 * music and sound toggle.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class MenuTests
{
    [Fact]
    public void AdsStartLoadAndShowThroughTheAdsManager()
    {
        var play = new Play("Menu");
        // A 1.1 s wait gives both ad SDKs time to initialise and the first ad time to load. No
        // banner appears until one is requested.
        var start = play.Do("wait 1.1");
        Assert.Contains("[ads] Google Mobile Ads initialized: android-app-id", start);
        Assert.Contains("[ads] Unity Ads initialized: unity-game-id", start);
        Assert.Contains("HandleAdLoaded event received", start);
        Assert.DoesNotContain("[ads] banner", start);

        // The names are indexed by each BannerPosition's integer value, so their order must match
        // the enum's values.
        var placed = new[] { "Top SmartBanner", "Bottom SmartBanner", "TopLeft Banner", "Top Banner", "TopRight Banner", "BottomLeft Banner", "BottomRight Banner", "Bottom Banner" };
        foreach (ElneRexAds.BannerPosition position in Enum.GetValues(typeof(ElneRexAds.BannerPosition)))
        {
            ElneRexAds.ShowBanner(position);
            Assert.Contains("[ads] banner " + placed[(int)position], play.Do("wait 1.1"));
        }
        ElneRexAds.Hide_Banner();
        // A Do call with no commands only collects what the direct calls above printed.
        Assert.Contains("[ads] banner Bottom hidden", play.Do());

        var scene = play.Do("load FactoryScene3", "wait 1.1");
        Assert.Contains("[ads] interstitial", scene);
        // Searching only after the interstitial line makes sure the load event belongs to the
        // interstitial and not to the start-up ad.
        Assert.Contains("HandleAdLoaded event received", scene.Substring(scene.IndexOf("[ads] interstitial")));

        var ads = Object.FindObjectOfType<AdsManager>();
        Assert.True(ads.is_reward_loaded());
        Object.FindObjectOfType<ElneRexAds>().Show_Rewarded_Video();
        // Showing the rewarded video uses up the loaded reward at once, before any wait.
        Assert.False(ads.is_reward_loaded());
        ElneRexAds.Show_Unity_video_Ad();
        var shown = play.Do();
        Assert.Contains("[ads] rewarded video", shown);
        Assert.Contains("[ads] unity video", shown);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AFailedInterstitialIsRetriedOnlyWhenOnline(bool backOnline)
    {
        var play = new Play("Menu");
        // The scene loads after going offline, so the interstitial request fails. The short wait
        // lets that failure arrive before connectivity changes.
        play.Do("wait 1.1", "offline", "load FactoryScene3", "wait 0.1");
        // Only when back online is the failed interstitial retried and loaded within the 2.2 s
        // wait.
        var answer = play.Do(backOnline ? "online" : "offline", "wait 2.2");
        Assert.Contains("HandleFailedToReceiveAd event received with message: Network Error", answer);
        Assert.Equal(backOnline, answer.Contains("Internet connected"));
        Assert.Equal(backOnline, answer.Contains("HandleAdLoaded event received"));
    }

    [Fact]
    public void ALockedLevelUnlocksByAVideoAndStaysUnlocked()
    {
        var play = new Play("Menu");
        // Tapping the locked level changes nothing: the button stays non-interactable and the Menu
        // stays active.
        play.Do("wait 1.1", "tap Level2");
        Assert.False(Get<Button>("Level2").interactable);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        play.Do("tap b-2", "wait 0.2");
        Assert.True(Obj("WatchVideoPopUp").activeSelf);
        Assert.Contains("[ads] rewarded video", play.Do("tap OK"));
        Assert.False(Obj("WatchVideoPopUp").activeSelf);
        // The unlock is stored as 1 under the lock's key. After the reload below, Level2 is still
        // interactable and no b-2 object exists.
        Assert.Equal(1, PlayerPrefs.GetInt("b-2"));
        Assert.True(Get<Button>("Level2").interactable);

        play.Do("load Menu", "wait 0.1");
        Assert.True(Get<Button>("Level2").interactable);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "b-2");
    }

    [Fact]
    public void WithNoVideoTheLockOpensTheInternetPopUp()
    {
        var play = new Play("Menu", offline: true);
        // Offline, no rewarded video has loaded, so the lock shows LockIcon and opens
        // InternetPopUp instead of the video prompt.
        play.Do("wait 1.1", "tap b-2");
        Assert.Equal("LockIcon", Get<Image>("VideoIcon2").sprite.name);
        Assert.True(Obj("InternetPopUp").activeSelf);
        Assert.False(Obj("WatchVideoPopUp").activeSelf);
        play.Do("wait 0.2", "tap InternetClose");
        Assert.False(Obj("InternetPopUp").activeSelf);
        // Closing the pop-up leaves the key at 0, so nothing is unlocked.
        Assert.Equal(0, PlayerPrefs.GetInt("b-2"));

        // After a reload only the three locks of the new Menu retry a failed video load.
        Assert.Equal(3, play.Do("load Menu", "wait 1").Split("HandleRewardBasedVideoFailedToLoad").Length - 1);
    }

    [Fact]
    public void WithOnlyAUnityVideoTheLockUnlocksWhenItFinishes()
    {
        var play = new Play("Menu");
        // Here only 0.1 s passes before the tap, not the 1.1 s used elsewhere, and the unlock
        // comes through the Unity video placement.
        Assert.Contains("[ads] unity video rewardedVideo", play.Do("wait 0.1", "tap b-2", "wait 0.2", "tap OK"));
        Assert.Equal(1, PlayerPrefs.GetInt("b-2"));
        Assert.True(Get<Button>("Level2").interactable);
    }

    [Fact]
    public void Tk2dLockIsDarkWithoutAVideoAndUnlocksOnTap()
    {
        var play = new Play("Menu", offline: true);
        // Offline, the tk2d lock is tinted dark, shows LockIcon, and a tap plays the RewardedPop
        // animation.
        play.Do("wait 1.1", "tap b-4");
        Assert.Equal(new Color(0.23529412f, 0.19607843f, 0.19607843f, 1f), Get<SpriteRenderer>("b-4").color);
        Assert.Equal("LockIcon", Get<SpriteRenderer>("VideoIcon4").sprite.name);
        Assert.Equal("RewardedPop", Get<Animator>("RewardedPopUp").state);

        // Once online and a video has loaded, the tint returns to white. A tap then plays the
        // video and unlocks b-4 without leaving the Menu.
        play.Do("online", "wait 2.1");
        Assert.Equal(new Color(1, 1, 1, 1), Get<SpriteRenderer>("b-4").color);
        Assert.Contains("[ads] rewarded video", play.Do("tap b-4"));
        Assert.Equal(1, PlayerPrefs.GetInt("b-4"));
        Assert.True(Get<tk2dButton>("b-4").enabled);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AMarketLevelOpensThePayout()
    {
        var play = new Play("Menu");
        // Tapping Level1 loads PayOutScene and records 1 as the active market level.
        Assert.Contains("[scene] PayOutScene", play.Do("wait 0.1", "tap Level1"));
        Assert.Equal(1, MarketManager._ActiveLevel);
    }

    [Fact]
    public void MusicKeepsOneInstanceAndSwitchesToGamePlay()
    {
        var play = new Play("Menu");
        // The send command calls PlayMenuSound on the BgSound object.
        Assert.Contains("[audio] BgSound", play.Do("send BgSound PlayMenuSound"));
        Assert.Equal("MainBgSound", Get<AudioSource>("BgSound").clip.name);
        play.Do("load FactoryScene1", "wait 0.1");
        Assert.Equal("GamePlaySound", Get<AudioSource>("BgSound").clip.name);
        play.Do("load Menu", "wait 0.1");
        // BgSound survives scene loads and changes its clip. Returning to the Menu still leaves
        // exactly one BgSound.
        Assert.Single(Engine.Objects, g => g.name == "BgSound");
        Assert.True(Get<AudioSource>("BgSound").isPlaying);
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOn()
    {
        var play = new Play("Menu");
        play.Do("wait 0.2", "tap SoundButton");
        // Sound off is stored as 0 under "sounds" and sets the global listener volume to 0. Music
        // still logs that it plays, but marked muted.
        Assert.Equal(0, PlayerPrefs.GetInt("sounds"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", Get<Image>("SoundButton").sprite.name);
        Assert.Contains("[audio] BgSound (muted)", play.Do("send BgSound PlayMenuSound"));

        play.Do("wait 0.2", "tap SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", Get<Image>("SoundButton").sprite.name);
    }

    [Fact]
    public void SoundStaysOffAfterAReload()
    {
        var play = new Play("Menu");
        play.Do("wait 0.2", "tap SoundButton", "load Menu", "wait 0.2");
        // After the reload there is a single SoundButton, and its sprite is restored from the
        // stored setting.
        Assert.Equal("SoundOff", Assert.Single(Engine.Objects, g => g.name == "SoundButton").GetComponent<Image>().sprite.name);
        Assert.Contains("[audio] BgSound (muted)", play.Do("send BgSound PlayMenuSound"));
    }

    [Fact]
    public void SoundCanvasRendersThroughTheTk2dCamera()
    {
        new Play("Menu").Do("wait 0.1");
        var canvas = Get<Canvas>("SoundBtnCanvas");
        // The sound canvas renders in camera space through the Main Camera.
        Assert.Equal(RenderMode.ScreenSpaceCamera, canvas.renderMode);
        Assert.Same(Get<Camera>("Main Camera"), canvas.worldCamera);
    }
}
