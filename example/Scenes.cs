// The scene builders of the console host: for each scene only the objects, names, fields, children
// and button wiring that the game's scripts look up, as the scenes in Unity hold them. No art:
// sprites and clips are names. Objects that a script shows later start inactive, buttons that a
// script enables later start disabled.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its objects through Obj and the extension helpers below, which return the
/// GameObject so calls chain; scripts are wired up by assigning their public fields right after
/// AddComponent, before the builder returns.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Each scene name is bound to the static method that builds its objects; these are the names
    /// that SceneManager.LoadScene calls and the host's load command pass, such as PayOutScene from
    /// MarketManager.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("FactoryScene1", Factory1);
        Engine.AddScene("FactoryScene3", Factory3);
        Engine.AddScene("FactoryScene4", Factory4);
        Engine.AddScene("FactoryScene5", Factory5);
        Engine.AddScene("FactoryScene7", Factory7);
        Engine.AddScene("FactoryScene8", Factory8);
        Engine.AddScene("MarketScene", Market);
        Engine.AddScene("PayOutScene", PayOut);
        Engine.AddScene("Game2", Game2);
        Engine.AddScene("Effects", Effects);
    }

    static void Menu()
    {
        var ads = Obj("AdsManager");
        ads.AddComponent<AdsManager>();
        var ids = ads.AddComponent<ElneRexAds>();
        ids.AndroidAppID = "android-app-id";
        ids.AndroidBannerID = "android-banner-id";
        ids.AndroidInterstatialID = "android-interstitial-id";
        ids.AndroidRewardedID = "android-rewarded-id";
        ids.UnityAndroidID = "unity-game-id";

        // The clips are bare AudioClip objects that carry only a name, which is what the host's
        // show command prints for an AudioSource's clip.
        var music = Obj("BgSound");
        music.AddComponent<AudioSource>();
        var bg = music.AddComponent<BgSoundController>();
        bg.MainBgSound = new AudioClip { name = "MainBgSound" };
        bg.GamePlaySound = new AudioClip { name = "GamePlaySound" };

        var canvas = Obj("SoundBtnCanvas");
        canvas.AddComponent<Canvas>();
        var sound = canvas.AddComponent<SoundHalper>();
        // Spr makes a new Sprite on every call, so the button's SoundOn sprite and _OnSound are
        // two distinct objects that match by name only, not by reference.
        sound._SoundButton = Obj("SoundButton", canvas).Img("SoundOn");
        sound._SoundButton.AddComponent<Button>();
        sound._OnSound = Spr("SoundOn");
        sound._OffSound = Spr("SoundOff");
        var camera = Camera();
        camera.AddComponent<tk2dCamera>();
        // AddCameraToCanvas is handed the same object that Camera() tagged MainCamera.
        camera.AddComponent<AddCameraToCanvas>()._Camera = camera;

        var market = Manager<MarketManager>();
        // Both pop-ups start inactive while their children stay active under them; the children
        // are still inactive in the hierarchy, so GameObject.Find does not reach them until the
        // pop-up itself is activated.
        var watch = Obj("WatchVideoPopUp", active: false);
        Obj("WatchVideoText", watch);
        var answers = Obj("WatchVideoButtons", watch);
        Obj("OK", answers);
        Obj("Cancel", answers);
        var internet = Obj("InternetPopUp", active: false);
        Obj("InternetText", internet);
        var close = Obj("InternetButtons", internet);
        Obj("InternetMessage", close);
        Obj("InternetOK", close);
        Obj("InternetClose", close);
        // level is copied inside the loop because a C# for variable is shared by all iterations;
        // capturing i directly would make all three listeners see its final value 4 instead of 1,
        // 2 and 3.
        for (int i = 1; i <= 3; i++)
        {
            int level = i;
            var button = Obj("Level" + i).Ui(() => market.OnClickLevelBtn(level));
            // Level1 gets no lock overlay; Level2 and Level3 each get a child b-2 or b-3 with the
            // rewarded-lock script, its own video icon and the two shared pop-ups.
            if (i == 1) continue;
            var overlay = Obj("b-" + i, button);
            var locked = overlay.AddComponent<ElneRex_Rewarded_Canvas>();
            locked.videoIcon = Obj("VideoIcon" + i, overlay).Img("VideoIcon");
            locked.lockIcon = Spr("LockIcon");
            locked._WatchVideoPopUp = watch;
            locked._InternetNoAvailbelePopUp = internet;
        }
        // The fourth level is a tk2d button instead of a UI Button: sprite Level4, a solid
        // BoxCollider, and a disabled tk2dButton that carries OnClickLevelBtn with parameter 4 to
        // the market manager's object.
        var tk2d = Obj("b-4").Sr("Level4").Box().Tk(market, "OnClickLevelBtn", 4, false).AddComponent<ElneRex_Rewarded_tk2d>();
        tk2d.videoIcon = Obj("VideoIcon4", tk2d.gameObject).Sr("VideoIcon");
        tk2d.lockIcon = Spr("LockIcon");
        tk2d.RewardedPopUp = Obj("RewardedPopUp").Anim(false);
    }

    static void Factory1()
    {
        // Many numbers its objects from 1, so the three bunny and three machine buttons carry
        // parameters 1 to 3 and are named _BunnyBtn1 to _BunnyBtn3 and MachineBtn1 to MachineBtn3.
        var m = Manager<Factory1Manager>();
        m._InstructionBunny = Obj("_InstructionBunny", active: false);
        Shrunk(Obj("InstructionBunnyTalk", m._InstructionBunny));
        m._BunnyBtn = Many(3, n => Obj("_BunnyBtn" + n).Sr("Bunny").Tk(m, "OnClickBunyBtn", n, false));
        m._BunnyBtnHand = Many(3, n => Obj("_BunnyBtnHand" + n, active: false));
        // _BunnyBtnSprt holds a single sprite, not one per button.
        m._BunnyBtnSprt = new[] { Spr("BunnyPressed") };
        m.MachineBtn = Many(3, n => Obj("MachineBtn" + n).Tk(m, "OnClickMachineBtn", n, false));
        m.MachineBtnHand = Many(3, n => Obj("MachineBtnHand" + n, active: false));
        m._Liqued = Many(3, n => Obj("_Liqued" + n, active: false));
        // The pot liquids start with alpha 0, so they are fully transparent while their renderers
        // stay enabled.
        m._PotLiqued = Many(3, n => Obj("_PotLiqued" + n).Sr("PotLiquid", 0));
        // _NextBtn starts active and enabled at (6.86, -1.34), while _NextBtn1 starts inactive;
        // both send OnClickNextBtn with parameter 0.
        m._NextBtn = Obj("_NextBtn", x: 6.86f, y: -1.34f).Tk(m, "OnClickNextBtn");
        m._NextBtn1 = Obj("_NextBtn1", active: false).Tk(m, "OnClickNextBtn");
        m._BlackLayer = Obj("_BlackLayer").Sr("BlackLayer", 0);
        m._InstructionBunny2 = Obj("_InstructionBunny2", active: false);
        Shrunk(Obj("InstructionBunny2Talk", m._InstructionBunny2));
        Obj("InstructionBunny2Magic", m._InstructionBunny2);
        m._MagicShine = Obj("_MagicShine", active: false);
        m._RawImg = Obj("_RawImg", active: false);
        m._Can = Obj("_Can", x: -5);
        // This gives pour_liquid1 to pour_liquid3, magic, magic2 and Sound1 to Sound8, each a root
        // object holding only an AudioSource.
        Sounds(Numbered("pour_liquid", 3).Concat(new[] { "magic", "magic2" }).Concat(Numbered("Sound", 8)));
        Particles(Numbered("BtnPart", 3).Concat(Numbered("Part", 3)).Append("LevelComplPart"));
    }

    static void Factory3()
    {
        var m = Manager<Factory3Manager>();
        m._instructionBunny = Obj("_instructionBunny", active: false);
        // The message is handed over as text, so it has to match the method name as spelled on
        // Factory3Manager; here it is OnClickBunnyBtn, while Factory1 uses OnClickBunyBtn.
        m._BunnyBtn = Many(4, n => Obj("_BunnyBtn" + n).Sr("Bunny").Tk(m, "OnClickBunnyBtn", n, false));
        m._BunnyIndicatore = Many(4, n => Obj("_BunnyIndicatore" + n, active: false));
        m._MachineBtn = Many(4, n => Obj("_MachineBtn" + n).Anim(false));
        // BunnyDone1 to BunnyDone4, one sprite per bunny button.
        m._BunnyBtnSprt = Sprites("BunnyDone", 4);
        m._NextBtn = Obj("_NextBtn", active: false).Tk(m, "OnClickNext");
        // All five belt pieces start at the same local x = 10.
        m._Belt = Many(5, n => Obj("_Belt" + n, x: 10));
        Sounds(Numbered("Sound", 8));
        Particles(Numbered("BtnPart", 4).Concat(Numbered("Part", 4)).Append("LevelComplPart"));
    }

    static void Factory4()
    {
        var m = Manager<Factory4Manager>();
        // Three grids, _Grid1 to _Grid3, all at (421, -21), each with two pattern buttons named
        // Pattern plus the grid and pattern numbers: Pattern11 and Pattern12 for grid 1, up to
        // Pattern31 and Pattern32 for grid 3.
        m._Grid = Many(3, g =>
        {
            var grid = Obj("_Grid" + g, x: 421, y: -21);
            for (int p = 1; p <= 2; p++) Pattern(grid, "Pattern" + g + p, m.OnClickGridBtn);
            return grid;
        });
        // The pop-up starts both inactive and at zero scale; its PopBtn and ClosePopUp children
        // are enabled UI Buttons that call the manager's methods directly rather than by message
        // name.
        m._PopUp = Shrunk(Obj("_PopUp", active: false));
        for (int i = 1; i <= 3; i++)
        {
            int index = i;
            Obj("PopBtn" + i, m._PopUp).Ui(() => m.OnClickPopBtn(index));
        }
        Obj("ClosePopUp", m._PopUp).Ui(m.ClosePopUp);
        // Both of these tk2dButtons start disabled; _SwitchBtn shows Switcher1, a separate Sprite
        // instance from _Stwicher1 even though it has the same name.
        m._BaskitBtn = Obj("_BaskitBtn").Tk(m, "OpenPopUp", on: false);
        m._SwitchBtn = Obj("_SwitchBtn").Sr("Switcher1").Tk(m, "OnClickSwitcher", on: false);
        m._BaskitHand = Obj("_BaskitHand", active: false);
        m._SwitcherHand = Obj("_SwitcherHand", active: false);
        m._Stwicher1 = Spr("Switcher1");
        m._Stwicher2 = Spr("Switcher2");
        m._EggSparkAnim = Many(4, n => Obj("_EggSparkAnim" + n, active: false).Anim());
        // These two fields hold SpriteRenderers, not GameObjects: Many builds the objects and
        // Select takes each one's renderer; the _NewImg renderers start with no sprite and alpha
        // 0.
        m._OldImge = Many(4, n => Obj("_OldImge" + n).Sr("Egg")).Select(g => g.GetComponent<SpriteRenderer>()).ToArray();
        m._NewImg = Many(4, n => Obj("_NewImg" + n).Sr(null, 0)).Select(g => g.GetComponent<SpriteRenderer>()).ToArray();
        m._NextBtn = Obj("_NextBtn", active: false).Tk(m, "OnClickNext");
        m._InstructionBunny = Obj("_InstructionBunny", active: false);
        Shrunk(Obj("InstructionBunnyTalk", m._InstructionBunny));
        m._MoveBelt = Obj("_MoveBelt", x: 10);
        m._MoveBeltItem = Obj("_MoveBeltItem");
        Sounds(new[] { "BtnSound", "pop_up_close" }.Concat(Numbered("Sound", 8)));
        Particles(Numbered("BtnPart", 2).Concat(Numbered("Part", 4)).Append("LevelComplPart"));
    }

    static void Factory5()
    {
        var m = Manager<Factory5Manager>();
        // Unlike _Switch_Btn, _Bsk_Btn starts with its tk2dButton enabled; _NextBtn below gets no
        // button component at all.
        m._Bsk_Btn = Obj("_Bsk_Btn").Tk(m, "MoveInGrid");
        m._Switch_Btn = Obj("_Switch_Btn").Sr("Switcher1").Tk(m, "OnClickSwitcher", on: false);
        m._Grid = Obj("_Grid", x: 421, y: -21);
        for (int p = 1; p <= 3; p++) Pattern(m._Grid, "Pattern" + p, m.OnClickGridBtn);
        m._BskInd = Obj("_BskInd", active: false);
        m._SwitchHand = Obj("_SwitchHand", active: false);
        // Each of the two handlers has a disabled Animator, a child _0 with the Basket sprite, an
        // empty child _1, and children _2 to _5, each holding a grandchild with an empty
        // SpriteRenderer; for handler 1, that gives _BaskitHandler1_3_0 under _BaskitHandler1_3.
        m._BaskitHandler = Many(2, h =>
        {
            var handler = Obj("_BaskitHandler" + h).Anim(false);
            Obj($"_BaskitHandler{h}_0", handler).Sr("Basket");
            Obj($"_BaskitHandler{h}_1", handler);
            for (int c = 2; c < 6; c++) Obj($"_BaskitHandler{h}_{c}_0", Obj($"_BaskitHandler{h}_{c}", handler)).Sr();
            return handler;
        });
        m._Stwicher1 = Spr("Switcher1");
        m._Stwicher2 = Spr("Switcher2");
        m._NextBtn = Obj("_NextBtn", active: false);
        m._MoveBelt = Many(5, n => Obj("_MoveBelt" + n, x: 10));
        m._EggShine = Sprites("EggShine", 2);
        Sounds(Numbered("Sound", 8).Append("ClickSound"));
        Particles(Numbered("BtnPart", 2).Concat(Numbered("Part", 4)).Append("LevelComplPart"));
    }

    static void Factory7()
    {
        var m = Manager<Factory7Manager>();
        // The same array is assigned to both _RabitBtn and _Btns, so the two fields share one
        // array object; the next line does the same for the hands.
        m._RabitBtn = m._Btns = Many(3, n => Obj("_RabitBtn" + n).Sr("Rabbit").Tk(m, "OnClickRabitBtn", n, false));
        m._RabitBtnHand = m._BtnsHands = Many(3, n => Obj("_RabitBtnHand" + n, active: false));
        m._MachineBtn = Many(3, n =>
        {
            // n is the lambda's own parameter, so each listener keeps its own 1, 2 or 3; each
            // machine has a disabled UI Button, a disabled Animator and four children, _0 to _3,
            // of which only _2 and _3 get an Image.
            var machine = Obj("_MachineBtn" + n).Ui(() => m.OnClickMachineBtn(n), false).Anim(false);
            for (int c = 0; c < 4; c++)
            {
                var part = Obj($"_MachineBtn{n}_{c}", machine);
                if (c >= 2) part.Img();
            }
            return machine;
        });
        m._MachineBtnHand = Many(3, n => Obj("_MachineBtnHand" + n, active: false));
        m._Liquid = Many(3, n => Obj("_Liquid" + n, active: false));
        m._RabitBtnSprt = Spr("RabbitPressed");
        // EmptyMold1 to EmptyMold5 and FullMold1 to FullMold5.
        m._EmptyMolds = Sprites("EmptyMold", 5);
        m._FullMolds = Sprites("FullMold", 5);
        m._NextBtn = Obj("_NextBtn", active: false).Tk(m, "OnClickNextBtn");
        m._HandleBtns = Many(2, n => Obj("_HandleBtns" + n));
        // Four grids at x = 600, each with one child whose Image starts disabled.
        m._MoveItemGrid = Many(4, n =>
        {
            var grid = Obj("_MoveItemGrid" + n, x: 600);
            Obj($"_MoveItemGrid{n}_0", grid).Img(on: false);
            return grid;
        });
        Sounds(Numbered("pour_liquid", 3).Concat(Numbered("random", 14)).Concat(Numbered("Sound", 8)));
        Particles(Numbered("BtnPart", 3).Concat(Numbered("Part", 3)).Append("LevelComplPart"));
    }

    // Twenty targets in a row and their copies, each copy straight below its target.
    static void Factory8()
    {
        // Target it-N sits at (3N, 0) with a transparent ItemN sprite and a solid collider; its
        // copy it-N (1) sits at (3N, -6) with a visible sprite and a trigger collider. For
        // example, copy 5 starts at (15, -6), and a straight drag upward reaches target 5 at (15,
        // 0).
        var m = Manager<Factory8Manager>();
        m._Nextbtn = Obj("_Nextbtn", active: false).Tk(m, "OnClickNext");
        for (int i = 1; i <= 20; i++)
        {
            Obj("it-" + i, x: i * 3).Sr("Item" + i, 0).Box().AddComponent<ColliderHandler>();
            Obj("it-" + i + " (1)", x: i * 3, y: -6).Sr("Item" + i).Box(true).AddComponent<Drag>();
        }
        Obj("Hand1").Sr("Hand");
        Camera();
        Sounds(Numbered("random", 14).Concat(Numbered("Sound", 8)).Append("item_selection_1"));
        Particles(new[] { "LevelComplPart" });
    }

    // The customer asks for items 1 and 3.
    static void Market()
    {
        // it-1 to it-4 sit at (3, -6) through (12, -6); each ColliderHandler's ItemId is the
        // item's number, which CustomerHandler looks up in _WantedItemId.
        for (int i = 1; i <= 4; i++)
        {
            var item = Obj("it-" + i, x: i * 3, y: -6).Sr("Item" + i).Box(true);
            item.AddComponent<Drag>();
            item.AddComponent<ColliderHandler>().ItemId = i;
        }
        // The customer at x = 7.5 has a solid, non-trigger collider and the tag Player.
        var customer = Obj("Customer", x: 7.5f).Box();
        customer.tag = "Player";
        customer.AddComponent<CustomerHandler>()._WantedItemId = new[] { 1, 3 };
        Camera();
        Sounds(Numbered("random", 14));
        Particles(new[] { "LevelComplPart" });
    }

    static void PayOut()
    {
        // _Swtich1 and _Swtich2 call the same handler, OnClickSwtich1; of these four UI Buttons,
        // only _Swtich1 starts enabled.
        var m = Manager<PayOutManager>();
        m._Swtich1 = Obj("_Swtich1").Ui(m.OnClickSwtich1);
        m._Swtich2 = Obj("_Swtich2").Ui(m.OnClickSwtich1, false);
        m._Swtich3 = Obj("_Swtich3").Ui(m.OnClickScannerBtn, false);
        m._BeltBtn = Obj("_BeltBtn").Img("BeltBtn1").Ui(m.OnClickBeltBtn, false);
        m._Animation1 = Obj("_Animation1").Anim(false);
        m._Animation1.AddComponent<AnimationHandler>();
        m._Animation2 = Obj("_Animation2").Anim(false);
        m._Animation2.AddComponent<AnimationHandler>();
        m._CarrotPanel = Obj("_CarrotPanel", active: false);
        Obj("CarrotPanelBack", m._CarrotPanel);
        var slots = Obj("CarrotSlots", m._CarrotPanel);
        // The third argument of Obj is x, so the carrots CaritDrag1 to CaritDrag7 sit at local x =
        // 2, 4 and so on up to 14 under CarrotSlots, each with a disabled Image, a disabled
        // trigger collider and Drag.
        for (int i = 1; i <= 7; i++) Obj("CaritDrag" + i, slots, i * 2).Img("Carrot", false).Box(true, false).AddComponent<Drag>();
        m._CarrotPanelParent = Obj("_CarrotPanelParent", y: 5);
        m._CarrotBtn = Obj("_CarrotBtn", x: -6, y: 5).Img("CarrotBtn1");
        // BeltBtn1 and BeltBtn2, and CarrotBtn1 and CarrotBtn2; the buttons above start with
        // sprites of the first names, as separate Sprite instances.
        m._BeltBtnSprt = Sprites("BeltBtn", 2);
        m._CarrotBtnSprt = Sprites("CarrotBtn", 2);
        m._BeltPack = Many(2, n => Obj("_BeltPack" + n, active: false));
        m._PackJumpPos = Many(2, n => Obj("_PackJumpPos" + n, x: n * 2, y: 10));
        m._CarrotText = Obj("_CarrotText").AddComponent<Text>();
        m._CustomerParent = Obj("_CustomerParent", y: 20);
        for (int c = 1; c <= 2; c++)
        {
            // Both customers start at local x = -655 under _CustomerParent (y = 20); their item
            // collider and both pack images start disabled.
            var customer = Obj("Customer" + c, m._CustomerParent, -655);
            Obj($"Customer{c}Body", customer);
            Obj($"Customer{c}Item", customer).Box(on: false);
            Obj($"Customer{c}Pack1", customer).Img(on: false);
            Obj($"Customer{c}Pack2", customer).Img(on: false);
        }
        m._Machine1Hand = Obj("_Machine1Hand");
        m._Machine2Hand = Obj("_Machine2Hand", active: false);
        m._BeltBtnHand = Obj("_BeltBtnHand", active: false);
        m._machineHand3 = Obj("_machineHand3", active: false);
        m._NextBTn = Obj("_NextBTn", active: false);
        // A trigger box at y = -5 whose CarrotColliderHandler gets seven inactive children,
        // Carrot1 to Carrot7.
        var box = Obj("boxouter", y: -5).Box(true);
        box.AddComponent<CarrotColliderHandler>()._Carrot = Many(7, n => Obj("Carrot" + n, box, active: false));
        Camera();
        Sounds(Numbered("random", 14).Concat(Numbered("Sound", 8)));
        Particles(new[] { "LevelComplPart" });
    }

    // game2 snaps into the slot empty1; game3 is a second piece, also a place to drop game2 outside the slot.
    static void Game2()
    {
        // game2 starts at (4, -2) and game3 at (-4, -2); the slot empty1 at (0.5, 2) has a fully
        // transparent Slot sprite.
        Obj("game2", x: 4, y: -2).Sr("Piece").AddComponent<dg>();
        Obj("empty1", x: 0.5f, y: 2).Sr("Slot", 0);
        Obj("game3", x: -4, y: -2).Sr("Piece2").AddComponent<dg>();
        Camera();
    }

    // One object for each decoration script, named after it.
    static void Effects()
    {
        // Each type goes onto a root object named by Type.Name, for example ArrowEffect onto an
        // object named ArrowEffect, along with an empty SpriteRenderer.
        var tweens = new[]
        {
            typeof(ArrowEffect), typeof(ButtonEffect), typeof(CranEffect), typeof(DownArrowEffect), typeof(LeftArrowEffect),
            typeof(rightarrow), typeof(arrowneweffect), typeof(LoopRotate), typeof(Rotation), typeof(niddle), typeof(niddleNew),
            typeof(ScaleBtnEffect), typeof(hearteffect), typeof(jellyeffect), typeof(MoveTo), typeof(BlinkEffect),
        };
        foreach (var t in tweens) Obj(t.Name).Sr().AddComponent(t);
        Obj("ScaleHelperTo").AddComponent<iTweenScaleHelper>();
        // ScaleHelperTo keeps the component's default toTransform; only ScaleHelperFrom sets
        // ScaleFrom.
        Obj("ScaleHelperFrom").AddComponent<iTweenScaleHelper>().toTransform = iTweenScaleHelper.ToTransform.ScaleFrom;

        var tree = Obj("TreeEffect").AddComponent<TreeEffect>();
        tree.Go1 = Obj("TreeGo1").Sr();
        tree.Go2 = Obj("TreeGo2").Sr();
        var three = Obj("TreeEffectForThree").AddComponent<TreeEffectForThree>();
        three.Go1 = Obj("ThreeGo1").Sr();
        three.Go2 = Obj("ThreeGo2").Sr();
        three.Go3 = Obj("ThreeGo3").Sr();
        // Go4 gets no SpriteRenderer, unlike Go1 to Go3.
        three.Go4 = Obj("ThreeGo4");

        Obj("FillUp").Img().AddComponent<FillUp>();
        Obj("FillUpFast").Img().AddComponent<FillUpFast>();
        Obj("FillDown").Img().AddComponent<FillDown>();
        // The child and its own Image are created before filAmountBothOrigen is added to the
        // parent.
        var both = Obj("filAmountBothOrigen").Img();
        Obj("filAmountBothOrigenChild", both).Img();
        both.AddComponent<filAmountBothOrigen>();
        var text = Obj("TextEnable");
        text.AddComponent<Text>();
        var counter = text.AddComponent<TextEnable>();
        counter.startVal = 10;
        counter.endVal = 99;
        counter.i_wait = 2;

        // Both objects get a ParticleSystem and a plain Renderer.
        foreach (var name in new[] { "collision", "partical1" })
        {
            var particles = Obj(name);
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<Renderer>();
        }
        var background = Obj("bgScrollling");
        // A fresh Material makes sharedMaterial non-null; the host's show command prints its
        // _MainTex x offset.
        background.AddComponent<Renderer>().sharedMaterial = new Material();
        background.AddComponent<bgScrollling>().speed = 0.1f;

        var basics = Obj("Basics").AddComponent<Basics>();
        basics.cubeA = Obj("cubeA").transform;
        basics.cubeB = Obj("cubeB").transform;
        Obj("Sequences").AddComponent<Sequences>().target = Obj("SequenceTarget").transform;

        Obj("Indi1").AddComponent<Indi1>();
        Obj("scenefinish").AddComponent<scenefinish>();
        Obj("next", x: 5);
        Particles(new[] { "subpar1", "subpar2" });
        Sounds(new[] { "task4", "task5" });

        Obj("dg2", x: 1, y: -2).Sr("Piece").AddComponent<dg2>();
        var drag = Obj("Draging", x: -4, y: -4).Sr("DragIdle");
        // A 2D collider on the dragged object; Utility.isClicked_2D tests the first touch's world
        // point against a BoxCollider2D. spriteToChange lists the idle sprite first and the held
        // sprite second.
        drag.AddComponent<BoxCollider2D>();
        var draging = drag.AddComponent<Draging>();
        draging.spriteToChange = new[] { Spr("DragIdle"), Spr("DragHeld") };
        draging.changeSorting = true;
        draging.sortingLayer = 20;
        // The marker at (0, -8) carries an AudioSource, a BoxCollider2D and Marker_Script_f; its
        // Marker renderer starts disabled, and both packets start inactive.
        var marker = Obj("", y: -8);
        marker.AddComponent<AudioSource>();
        marker.AddComponent<BoxCollider2D>();
        var script = marker.AddComponent<Marker_Script_f>();
        script.Marker_icon = Obj("MarkerIcon").Sr("MarkerIcon");
        script.Marker = Obj("Marker").Sr("Marker");
        script.Marker.GetComponent<SpriteRenderer>().enabled = false;
        script.Current_Packet = Obj("CurrentPacket", active: false);
        script.Next_Packet = Obj("NextPacket", active: false);
        // MarkerStop at (1.5, -8) has only a BoxCollider2D; Left, Right and FarCorner are empty
        // objects at (-3, -8), (5, -8) and (-5, 5).
        Obj("MarkerStop", x: 1.5f, y: -8).AddComponent<BoxCollider2D>();
        Obj("Left", x: -3, y: -8);
        Obj("Right", x: 5, y: -8);
        Obj("FarCorner", x: -5, y: 5);
        Camera();
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent when one is
    /// given and are world coordinates at the root; SetActive comes last, so an inactive object is
    /// still fully placed first.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The object is named after the component type, for example Factory1Manager, so a lookup by
    /// that type name finds it.
    /// </summary>
    static T Manager<T>() where T : Component, new() => Obj(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Camera.main returns the enabled camera tagged MainCamera, so Utility.getPositionVector2
    /// converts touches through this one.
    /// </summary>
    static GameObject Camera()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Shrunk(GameObject g)
    {
        // Only x and y are zeroed; z stays 1.
        g.transform.localScale = new Vector3(0, 0, 1);
        return g;
    }

    /// <summary>
    /// A null sprite name leaves the renderer without a sprite; alpha 0 starts it fully transparent
    /// while the renderer stays enabled.
    /// </summary>
    static GameObject Sr(this GameObject g, string sprite = null, float alpha = 1)
    {
        var r = g.AddComponent<SpriteRenderer>();
        r.sprite = Spr(sprite);
        r.color = new Color(1, 1, 1, alpha);
        return g;
    }

    static GameObject Img(this GameObject g, string sprite = null, bool on = true)
    {
        var image = g.AddComponent<Image>();
        image.sprite = Spr(sprite);
        image.enabled = on;
        return g;
    }

    /// <summary>
    /// trigger picks a trigger or a solid collider; on = false disables the collider component
    /// without removing it.
    /// </summary>
    static GameObject Box(this GameObject g, bool trigger = false, bool on = true)
    {
        var box = g.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        box.enabled = on;
        return g;
    }

    static GameObject Anim(this GameObject g, bool on = true)
    {
        g.AddComponent<Animator>().enabled = on;
        return g;
    }

    // A tk2d button whose message goes to the manager with a 1-based parameter.
    static GameObject Tk(this GameObject g, Component target, string message, int parameter = 0, bool on = true)
    {
        var button = g.AddComponent<tk2dButton>();
        // The target is the manager's GameObject, not the component, so the message reaches
        // whichever script on that object has the method; buttons that carry no index keep
        // parameter 0.
        button.targetObject = target.gameObject;
        button.messageName = message;
        button.messageParameter = parameter;
        button.enabled = on;
        return g;
    }

    static GameObject Ui(this GameObject g, UnityAction click, bool on = true)
    {
        // The listener is added even when the Button starts disabled; Host.Tap invokes onClick
        // only when the Button is both enabled and interactable.
        var button = g.AddComponent<Button>();
        button.onClick.AddListener(click);
        button.enabled = on;
        return g;
    }

    // A pattern button of a grid: its Image is handed to the manager.
    static void Pattern(GameObject grid, string name, Action<Image> pick)
    {
        // The button's name doubles as its sprite name, so Pattern21 shows the sprite Pattern21;
        // the closure captures this Image, so each button hands its own Image to the manager.
        var image = Obj(name, grid).Img(name).GetComponent<Image>();
        image.gameObject.Ui(() => pick(image));
    }

    /// <summary>
    /// Indices run from 1 to count, so a count of 3 calls make with 1, 2 and 3, and array index 0
    /// holds object 1.
    /// </summary>
    static GameObject[] Many(int count, Func<int, GameObject> make) => Enumerable.Range(1, count).Select(make).ToArray();

    /// <summary>
    /// Numbered("Sound", 3) gives Sound1, Sound2 and Sound3; a count of 0 gives an empty array.
    /// </summary>
    static string[] Numbered(string prefix, int count) => Enumerable.Range(1, count).Select(i => prefix + i).ToArray();

    /// <summary>
    /// Every call returns a new Sprite, so two calls with the same name give distinct objects that
    /// agree only by name.
    /// </summary>
    static Sprite Spr(string name) => name == null ? null : new Sprite { name = name };

    static Sprite[] Sprites(string prefix, int count) => Numbered(prefix, count).Select(Spr).ToArray();

    /// <summary>
    /// Each name becomes an active root object with an AudioSource and no clip.
    /// </summary>
    static void Sounds(System.Collections.Generic.IEnumerable<string> names)
    {
        foreach (var name in names) Obj(name).AddComponent<AudioSource>();
    }

    static void Particles(System.Collections.Generic.IEnumerable<string> names)
    {
        foreach (var name in names) Obj(name).AddComponent<ParticleSystem>();
    }
}
