using UnityEngine;

/// <summary>
/// Plays a 0.7 x/y scale tween each time the object is enabled. ScaleTo collapses it to zero scale
/// when disabled, so it grows again; ScaleFrom keeps the scale that it returns to.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour
{
    public iTween.EaseType EaseType = iTween.EaseType.linear;

    public iTween.LoopType loopType;

    public float time = 1f;

    public ToTransform toTransform;

    public float delay;

    private void OnEnable()
    {
        PlayTween();
    }

    public enum ToTransform
    {
        ScaleTo,
        ScaleFrom
    }

    public void PlayTween()
    {

        if (toTransform == ToTransform.ScaleFrom)
        {
            // ScaleFrom jumps to 0.7 and animates back to the current scale, so the current scale
            // is the end point; z is left as it is.
            iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        }

        else
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        }
    }

    private void OnDisable()
    {
        // Leaves a ScaleTo object invisible at zero scale until it is enabled again. A ScaleFrom
        // object keeps its scale, which is where its next tween ends.
        if (toTransform == ToTransform.ScaleTo)
            gameObject.transform.localScale = new Vector3(0,0,0);
    }
}
