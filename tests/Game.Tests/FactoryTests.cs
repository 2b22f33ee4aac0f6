/*
 * Drives the factory scenes with taps, drags, sends and waits through Play, then checks the
 * buttons, sprites, scene loads and PlayerPrefs values that each step leaves. Each test starts its
 * own Play. The sound test stores SoundOff after opening Menu and then loads each scene from
 * there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class FactoryTests
{
    [Fact]
    public void Factory1PoursThreeMachinesThenTransforms()
    {
        var play = new Play("FactoryScene1");
        // Tapping a machine before its bunny sets off no BtnPart1 particles. After three bunny and
        // machine pairs, BtnPart3 plays and _NextBtn has moved into place.
        Assert.DoesNotContain("BtnPart1", play.Do("wait 4", "tap MachineBtn1"));
        var pours = play.Do("tap _BunnyBtn1", "tap MachineBtn1", "tap _BunnyBtn2", "tap MachineBtn2", "tap _BunnyBtn3", "tap MachineBtn3", "wait 4.2");
        Assert.Contains("[particles] BtnPart3", pours);
        Assert.Equal(new Vector3(3.86f, -1.34f), Obj("_NextBtn").transform.position);

        play.Do("tap _NextBtn", "wait 15");
        Assert.True(Obj("_NextBtn1").activeSelf);
        Assert.Equal(1, Get<SpriteRenderer>("_PotLiqued1").color.a);
        // Tapping _NextBtn1 is expected to log a scene load error.
        Assert.Contains("[error] Scene '' couldn't be loaded", play.Do("tap _NextBtn1"));
    }

    [Fact]
    public void Factory3ShowsNextFiveSecondsAfterTheFourthBunny()
    {
        var play = new Play("FactoryScene3");
        // With _BunnyBtn1 tapped twice and three bunnies done, _NextBtn stays hidden. It appears
        // between 4.9 and 5.1 seconds after the fourth bunny.
        play.Do("wait 5.2", "tap _BunnyBtn1", "tap _BunnyBtn1", "tap _BunnyBtn2", "tap _BunnyBtn3", "wait 6");
        Assert.False(Obj("_NextBtn").activeSelf);
        play.Do("tap _BunnyBtn4", "wait 4.9");
        Assert.False(Obj("_NextBtn").activeSelf);
        play.Do("wait 0.2");
        Assert.True(Obj("_NextBtn").activeSelf);
        Assert.True(Get<Animator>("_MachineBtn4").enabled);
    }

    [Fact]
    public void Factory4PaintsTheEggsWithThePickedPattern()
    {
        var play = new Play("FactoryScene4");
        // A switch made before any pattern is picked opens the popup and keeps _NextBtn hidden.
        // PopBtn2 then slides _Grid2 into place within 2.1 seconds.
        play.Do("wait 5.4", "tap _SwitchBtn", "tap _BaskitBtn", "wait 1");
        Assert.True(Obj("_PopUp").activeSelf);
        Assert.False(Obj("_NextBtn").activeSelf);
        play.Do("tap PopBtn2", "wait 2.1");
        Assert.Equal(new Vector3(251.3f, -21), Obj("_Grid2").transform.localPosition);

        play.Do("tap Pattern21", "tap _SwitchBtn", "wait 3.5");
        // The picked pattern must reach all four eggs. A second round with Pattern12 is checked on
        // the fourth egg: its old image shows the pattern fully and its new image is clear.
        Assert.All(Enumerable.Range(1, 4), i => Assert.Equal("Pattern21", Get<SpriteRenderer>("_OldImge" + i).sprite.name));
        Assert.True(Obj("_NextBtn").activeSelf);

        play.Do("tap _BaskitBtn", "tap PopBtn1", "wait 2.1", "tap Pattern12", "tap _SwitchBtn", "wait 3.5");
        Assert.Equal("Pattern12", Get<SpriteRenderer>("_OldImge4").sprite.name);
        Assert.Equal(1, Get<SpriteRenderer>("_OldImge4").color.a);
        Assert.Equal(0, Get<SpriteRenderer>("_NewImg4").color.a);
    }

    [Fact]
    public void Factory5PaintsEveryBasket()
    {
        var play = new Play("FactoryScene5");
        play.Do("wait 0.1");
        Assert.Equal("EggShine1", Get<SpriteRenderer>("_BaskitHandler2_5_0").sprite.name);
        play.Do("tap _Bsk_Btn", "wait 0.6");
        Assert.Equal(251.3f, Obj("_Grid").transform.localPosition.x);

        play.Do("tap Pattern2", "tap _Switch_Btn", "wait 0.3");
        // Both handlers take Pattern2 and start animating. _NextBtn shows only after the further
        // five seconds.
        Assert.All(new[] { 1, 2 }, h =>
        {
            Assert.Equal("Pattern2", Get<SpriteRenderer>($"_BaskitHandler{h}_0").sprite.name);
            Assert.True(Get<Animator>("_BaskitHandler" + h).enabled);
        });
        Assert.False(Obj("_NextBtn").activeSelf);
        play.Do("wait 5");
        Assert.True(Obj("_NextBtn").activeSelf);
    }

    [Fact]
    public void Factory7PlaysFiveRoundsThenOpensFactory8()
    {
        var play = new Play("FactoryScene7");
        // Each round must show that round's empty mold. _NextBtn reloads FactoryScene7 until the
        // fifth round, which loads FactoryScene8, and SceneCounter is then 1.
        for (int round = 1; round <= 5; round++)
        {
            play.Do("wait 2.1");
            Assert.Equal("EmptyMold" + round, Get<Image>("_MachineBtn1_2").sprite.name);
            play.Do("tap _RabitBtn1", "tap _MachineBtn1", "tap _RabitBtn2", "tap _MachineBtn2", "tap _RabitBtn3", "tap _MachineBtn3", "wait 6");
            Assert.Contains(round < 5 ? "[scene] FactoryScene7" : "[scene] FactoryScene8", play.Do("tap _NextBtn"));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("SceneCounter"));
    }

    [Fact]
    public void AStoredSoundOffSilencesTheScene()
    {
        foreach (var scene in new[] { "FactoryScene4", "FactoryScene7", "FactoryScene8", "PayOutScene" })
        {
            var play = new Play("Menu");
            // The pref is stored after the menu is up and before the load, so each listed scene
            // must read it at start and disable Sound1.
            PlayerPrefs.SetInt("SoundOff", 1);
            play.Do("load " + scene);
            Assert.False(Get<AudioSource>("Sound1").enabled);
        }
    }

    [Fact]
    public void Factory8UnlocksTheMarketAfterTwentyMatches()
    {
        var play = new Play("FactoryScene8");
        play.Do("wait 0.1", "send \"it-5 (1)\" OnMouseDown");
        Assert.Equal(0.5f, Get<SpriteRenderer>("it-5").color.a);
        play.Do("send \"it-5 (1)\" OnMouseUp");

        // Nineteen matches leave _Nextbtn hidden. The twentieth shows it and stores UnlockMarket
        // as 1.
        for (int i = 1; i < 20; i++) play.Do($"drag \"it-{i} (1)\" it-{i}");
        play.Do("wait 1.1");
        Assert.Equal(Obj("it-19").transform.position, Obj("it-19 (1)").transform.position);
        Assert.False(Obj("_Nextbtn").activeSelf);
        play.Do("drag \"it-20 (1)\" it-20");
        Assert.True(Obj("_Nextbtn").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockMarket"));
    }
}
