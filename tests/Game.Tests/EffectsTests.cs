/*
 * Plays the Effects scene through Play and checks what its effect scripts do over time: tweened
 * scale, turn and position, sprites trading alpha, image fills and a counter, a scrolling texture,
 * DOTween loops, the scene-end sequence and drags. Time moves either through wait commands given
 * to Play.Do, whose returned log text is searched for audio, particle and held lines, or frame by
 * frame through Engine.Step inside Swing, which records the range a value covers. Objects and
 * components are found by name with Play's static Obj and Get.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class EffectsTests
{
    // The lowest and highest value over that many seconds of frames.
    static (float min, float max) Swing(string name, Func<Transform, float> value, float seconds = 1.5f)
    {
        var t = Obj(name).transform;
        float min = float.MaxValue, max = float.MinValue;
        for (int i = 0; i < seconds * 60; i++)
        {
            Engine.Step();
            min = Math.Min(min, value(t));
            max = Math.Max(max, value(t));
        }
        return (min, max);
    }

    /// <summary>
    /// Both ends must match to three decimals, so the effect must reach each end of its range in
    /// the sampled time and never pass it.
    /// </summary>
    static void Swings(string name, Func<Transform, float> value, float from, float to, float seconds = 1.5f)
    {
        var (min, max) = Swing(name, value, seconds);
        Assert.Equal(from, min, 3);
        Assert.Equal(to, max, 3);
    }

    [Fact]
    public void ITweenEffectsMoveTurnAndScale()
    {
        var play = new Play("Effects");
        play.Do("wait 0.1");
        Swings("ArrowEffect", t => t.localScale.x, 0.98f, 1);
        Swings("ButtonEffect", t => t.eulerAngles.z, -5, 5);
        Swings("CranEffect", t => t.eulerAngles.z, -3, 3, 2.1f);
        Swings("DownArrowEffect", t => t.position.y, -0.2f, 0);
        Swings("DownArrowEffect", t => t.position.z, -1, 0);
        Swings("LeftArrowEffect", t => t.position.x, 0, 0.2f);
        Swings("rightarrow", t => t.position.x, -0.2f, 0);
        Swings("arrowneweffect", t => t.position.y, -0.2f, 0);
        Swings("niddle", t => t.eulerAngles.z, -5, 5);
        Swings("niddleNew", t => t.eulerAngles.z, -3, 3);
        // These three check only that the effect passes one bound, not its exact range.
        Assert.True(Swing("ScaleBtnEffect", t => t.localScale.y).max > 1.1f);
        Assert.True(Swing("hearteffect", t => t.localScale.x).min < 0.8f);
        Assert.True(Swing("jellyeffect", t => t.localScale.y, 2).min < 0.9f);

        // Start angles are read before a one-second wait, so the asserts check the turn made in
        // that second: -45 for LoopRotate and -20 for Rotation, to two decimals.
        float loop = Obj("LoopRotate").transform.eulerAngles.z, turn = Obj("Rotation").transform.eulerAngles.z;
        play.Do("wait 1");
        Assert.Equal(-45, Obj("LoopRotate").transform.eulerAngles.z - loop, 2);
        Assert.Equal(-20, Obj("Rotation").transform.eulerAngles.z - turn, 2);

        Assert.Equal(new Vector3(0.7f, 0.7f, 1), Obj("ScaleHelperTo").transform.localScale);
        Assert.Equal(new Vector3(1, 1, 1), Obj("ScaleHelperFrom").transform.localScale);
        Obj("ScaleHelperTo").SetActive(false);
        Assert.Equal(new Vector3(0, 0, 0), Obj("ScaleHelperTo").transform.localScale);
        Obj("ScaleHelperFrom").SetActive(false);
        Obj("ScaleHelperFrom").SetActive(true);

        // The move to next has to end between 1.4 and 1.6 seconds later. Before that next has no
        // LeftArrowEffect, and after it next sits at y 1 and carries one.
        Obj("MoveTo").GetComponent<MoveTo>().Moveto(Obj("next"), 2, 1, 1, 0.5f, iTween.EaseType.linear, "nexteffect", Obj("Indi1"));
        play.Do("wait 1.4");
        Assert.Null(Get<LeftArrowEffect>("next"));
        play.Do("wait 0.2");
        Assert.Equal(1, Obj("next").transform.position.y);
        Assert.NotNull(Get<LeftArrowEffect>("next"));
        Assert.Equal(new Vector3(1, 1, 1), Obj("ScaleHelperFrom").transform.localScale);
    }

    [Fact]
    public void SpritesTakeTurns()
    {
        var play = new Play("Effects");
        play.Do("wait 0.1");
        // At each one-second mark TreeGo1 and TreeGo2 trade alphas of 1 and 0. ThreeGo1 to
        // ThreeGo3 take turns, and ThreeGo4 is active only at the third check.
        Assert.Equal((1f, 0f), (Get<SpriteRenderer>("TreeGo1").color.a, Get<SpriteRenderer>("TreeGo2").color.a));
        Assert.False(Obj("ThreeGo4").activeSelf);
        play.Do("wait 1");
        Assert.Equal((0f, 1f), (Get<SpriteRenderer>("TreeGo1").color.a, Get<SpriteRenderer>("TreeGo2").color.a));
        Assert.Equal(1, Get<SpriteRenderer>("ThreeGo2").color.a);
        play.Do("wait 1");
        Assert.Equal((1f, 0f), (Get<SpriteRenderer>("ThreeGo3").color.a, Get<SpriteRenderer>("ThreeGo2").color.a));
        Assert.True(Obj("ThreeGo4").activeSelf);
        play.Do("wait 1");
        Assert.Equal(1, Get<SpriteRenderer>("ThreeGo1").color.a);
        Assert.False(Obj("ThreeGo4").activeSelf);

        var (min, max) = Swing("BlinkEffect", t => t.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal((0f, 1f), (min, max));
    }

    [Fact]
    public void FillsAndCounterRunAtTheirRates()
    {
        var play = new Play("Effects");
        play.Do("wait 1");
        // After one second FillUp is at 0.3 and FillDown at 0.7 to two decimals, while FillUpFast
        // is already full.
        Assert.Equal(0.3f, Get<Image>("FillUp").fillAmount, 2);
        Assert.Equal(1, Get<Image>("FillUpFast").fillAmount);
        Assert.Equal(0.7f, Get<Image>("FillDown").fillAmount, 2);
        // The counter may read 14 or 15, which allows a frame either way. After four seconds in
        // all it must rest at 99.
        Assert.InRange(int.Parse(Get<Text>("TextEnable").text), 14, 15);
        play.Do("wait 3");
        Assert.Equal(1, Get<Image>("filAmountBothOrigen").fillOrigin);
        Assert.InRange(Get<Image>("filAmountBothOrigen").fillAmount, 0.1f, 0.9f);
        Assert.Equal(1, Get<Image>("filAmountBothOrigenChild").fillAmount);
        Assert.Equal("99", Get<Text>("TextEnable").text);
    }

    [Fact]
    public void BackgroundScrollsWithTime()
    {
        var play = new Play("Effects");
        // Twelve seconds in, both particle systems have logged and the texture offset has reached
        // 0.2 to two decimals.
        var start = play.Do("wait 12");
        Assert.Contains("[particles] collision", start);
        Assert.Contains("[particles] partical1", start);
        Assert.Equal(50, Get<Renderer>("partical1").sortingOrder);
        Assert.Equal(0.2f, Get<Renderer>("bgScrollling").sharedMaterial.GetTextureOffset("_MainTex").x, 2);
    }

    [Fact]
    public void DOTweenLoopsYoyoBackToTheStart()
    {
        var play = new Play("Effects");
        Transform cube = Obj("cubeB").transform, target = Obj("SequenceTarget").transform;
        play.Do("wait 0.98"); // the host has already run the scene's first frame
        Assert.Equal((-2f, 2f), ((float)Math.Round(cube.position.x, 2), (float)Math.Round(cube.position.y, 2)));
        Assert.Equal(Obj("cubeA").transform.position, cube.position);
        Assert.Equal(2, target.position.y, 2);
        Assert.Equal(135, target.eulerAngles.y, 1);
        play.Do("wait 1");
        Assert.Equal(0, cube.position.x, 2);
        Assert.Equal(0.2f, target.localScale.y, 2);
        Assert.Equal(4, target.position.x, 2);
        // By 8.08 seconds of waits the sequence has played back to its start, leaving
        // SequenceTarget at the origin with unit scale.
        play.Do("wait 6.1");
        Assert.Equal(new Vector3(0, 0, 0), target.position);
        Assert.Equal(new Vector3(1, 1, 1), target.localScale);
    }

    [Fact]
    public void SceneEndMovesNextAndCelebrates()
    {
        var play = new Play("Effects");
        Assert.Equal(1.41f, Swing("Indi1", t => t.position.x).max, 3);

        // Sending endscene to scenefinish plays task4 but not subpar1, and it parks next without a
        // LeftArrowEffect. The same message to Indi1 then plays subpar2 and task5 and gives next
        // the effect.
        var finish = play.Do("send scenefinish endscene", "wait 1.1");
        Assert.Contains("[audio] task4", finish);
        Assert.DoesNotContain("[particles] subpar1", finish);
        Assert.Equal(new Vector3(8.91f, -1.14f), Obj("next").transform.position);
        Assert.Null(Get<LeftArrowEffect>("next"));

        var end = play.Do("send Indi1 endscene", "wait 1.1");
        Assert.Contains("[particles] subpar2", end);
        Assert.Contains("[audio] task5", end);
        Assert.NotNull(Get<LeftArrowEffect>("next"));
    }

    [Fact]
    public void DragsKeepToTheirRules()
    {
        var play = new Play("Effects");
        // The held line shows the position as Vector3.ToString writes it, without trailing zeros.
        // After the drop, dg2 is back at (1, -2).
        Assert.Contains("held dg2: active=True pos=(0.4, -1.3, -1)", play.Do("wait 0.1", "drag dg2 FarCorner"));
        Assert.Equal(new Vector3(1, -2), Obj("dg2").transform.position);

        // While held, Draging shows DragHeld at order 20 in full colour. After release it is back
        // at (-4, -4) with DragIdle.
        var held = play.Do("drag Draging Right");
        Assert.Contains("held Draging: active=True pos=(5, -8, 0)", held);
        Assert.Contains("sprite=DragHeld color=(1, 1, 1, 1) order=20", held);
        Assert.Equal(new Vector3(-4, -4), Obj("Draging").transform.position);
        Assert.Equal("DragIdle", Get<SpriteRenderer>("Draging").sprite.name);

        // The object with the empty name stays at x 0 when dragged Left. A drag to MarkerStop
        // hides MarkerIcon and shows Marker, and the next Right drag takes it to x 2.22 and
        // removes its Marker_Script_f.
        play.Do("drag \"\" Left");
        Assert.Equal(0, Obj("").transform.position.x);
        Assert.True(Get<SpriteRenderer>("MarkerIcon").enabled);
        play.Do("drag \"\" MarkerStop");
        Assert.False(Get<SpriteRenderer>("MarkerIcon").enabled);
        Assert.True(Get<SpriteRenderer>("Marker").enabled);
        play.Do("drag \"\" Right");
        Assert.Equal(2.22f, Obj("").transform.position.x);
        Assert.Null(Get<Marker_Script_f>(""));
    }
}
