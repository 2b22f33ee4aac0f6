/*
 * Checks the market and payout scenes, plus drops in Game2 and FactoryScene8, through Play
 * commands. The cases are an item handed to a customer, a two-customer checkout reached from
 * Level1 of the menu, pieces that snap into a slot or go home, drops on the wrong target, and
 * buttons that stay inert until enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class MarketTests
{
    [Fact]
    public void AWantedItemPleasesTheCustomerAndComesBack()
    {
        var play = new Play("MarketScene");
        // Each delivery of it-1 plays LevelComplPart, and a second later the item is home at (3,
        // -6), ready to be delivered again.
        Assert.Contains("[particles] LevelComplPart", play.Do("wait 0.1", "drag it-1 Customer"));
        play.Do("wait 1");
        Assert.Equal(new Vector3(3, -6), Obj("it-1").transform.position);
        Assert.Contains("[particles] LevelComplPart", play.Do("drag it-1 Customer"));
    }

    [Fact]
    public void PayoutServesBothCustomersAndUnlocksTheNextLevel()
    {
        var play = new Play("Menu");
        play.Do("wait 0.1", "tap Level1", "wait 2.5");
        Assert.Equal(0, Obj("Customer1").transform.localPosition.x);
        Assert.True(Get<BoxCollider>("Customer1Item").enabled);
        // Before the first checkout Customer1 has walked in to x 0 with its item collider on. Five
        // seconds after it, Customer1 is at 655 and Customer2 has arrived.
        Checkout(play, "_Swtich1", "_Animation1");

        play.Do("wait 5");
        Assert.Equal(655, Obj("Customer1").transform.localPosition.x);
        Assert.Equal(0, Obj("Customer2").transform.localPosition.x);
        Assert.True(Get<BoxCollider>("Customer2Item").enabled);
        play.Do("send PayOutManager ChangeBtn");
        Checkout(play, "_Swtich2", "_Animation2");

        play.Do("wait 5");
        // Five seconds after the second checkout, _NextBTn shows and the pref b-2 holds 1.
        Assert.True(Obj("_NextBTn").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("b-2"));
    }

    // The checkout at the till as the switch, belt and scanner taps and the clip's events run it, then
    // every carrot of the payout dragged into the box.
    static void Checkout(Play play, string swtich, string animation)
    {
        play.Do("tap " + swtich, $"send {animation} ActiveBeltBtn", "tap _BeltBtn", $"send {animation} ChangeBeltBtn",
            $"send {animation} ScannerBtn", "tap _Swtich3", $"send {animation} ActivePack1", $"send {animation} ActivePack2",
            $"send {animation} CompleteProcess", $"send {animation} StopAnimation", "wait 0.5");
        // The carrot count comes from _CarrotText and must be 3 to 7, and the drags loop over that
        // many. The last carrot must then show, and the panel clone must be gone 1.5 seconds
        // later.
        int carrots = int.Parse(Get<Text>("_CarrotText").text);
        Assert.InRange(carrots, 3, 7);
        for (int i = 1; i <= carrots; i++) play.Do($"drag CaritDrag{i} boxouter");
        Assert.True(Obj("Carrot" + carrots).activeSelf);
        play.Do("wait 1.5");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "_CarrotPanel(Clone)");
    }

    [Fact]
    public void APieceGoesHomeOutsideTheSlotAndStaysInIt()
    {
        var play = new Play("Game2");
        play.Do("wait 0.1", "send game2 OnMouseDown");
        Assert.Equal(0.5f, Get<SpriteRenderer>("empty1").color.a);
        // Dropped on game3, the piece goes home to (4, -2). Dropped on empty1, it settles at local
        // (1.04, 1.06), loses its dg component and leaves empty1 clear.
        play.Do("send game2 OnMouseUp", "drag game2 game3");
        Assert.Equal(new Vector3(4, -2), Obj("game2").transform.position);

        play.Do("drag game2 empty1", "wait 0.1");
        Assert.Equal(new Vector3(1.04f, 1.06f), Obj("game2").transform.localPosition);
        Assert.Null(Get<dg>("game2"));
        Assert.Equal(0, Get<SpriteRenderer>("empty1").color.a);
    }

    [Fact]
    public void DropsThatMissAreNotCounted()
    {
        var play = new Play("FactoryScene8");
        // Each missed drop leaves the count at zero. it-1 (1) dropped on it-2 goes home, and it-2
        // given to the customer plays no particles and returns to (6, -6). A carrot dropped on
        // _CarrotBtn is neither counted nor shown and stays in the scene.
        play.Do("wait 0.1", "drag \"it-1 (1)\" it-2");
        Assert.Equal(0, Object.FindObjectOfType<Factory8Manager>()._CountTotal);
        Assert.Equal(new Vector3(3, -6), Obj("it-1 (1)").transform.position);

        play = new Play("MarketScene");
        Assert.DoesNotContain("LevelComplPart", play.Do("wait 0.1", "drag it-2 Customer", "wait 1"));
        Assert.Equal(new Vector3(6, -6), Obj("it-2").transform.position);

        play = new Play("Menu");
        play.Do("wait 0.1", "tap Level1", "wait 2.5", "send _Animation1 CompleteProcess", "wait 0.5", "drag CaritDrag1 _CarrotBtn");
        Assert.Equal(0, Object.FindObjectOfType<PayOutManager>()._CarrotCount);
        Assert.False(Obj("Carrot1").activeSelf);
        Assert.NotNull(GameObject.Find("CaritDrag1"));
    }

    [Fact]
    public void DisabledButtonsIgnoreTaps()
    {
        var play = new Play("PayOutScene");
        // Before ActiveBeltBtn, the belt and switch taps play no random audio and the belt keeps
        // BeltBtn1. After it, a tap plays audio and shows BeltBtn2.
        Assert.DoesNotContain("[audio] random", play.Do("wait 0.2", "tap _BeltBtn", "tap _Swtich3"));
        Assert.Equal("BeltBtn1", Get<Image>("_BeltBtn").sprite.name);
        Assert.Contains("[audio] random", play.Do("send _Animation1 ActiveBeltBtn", "tap _BeltBtn"));
        Assert.Equal("BeltBtn2", Get<Image>("_BeltBtn").sprite.name);
    }
}
