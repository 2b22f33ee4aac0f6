using UnityEngine;

/// <summary>
/// Touch helpers for Draging. With no touch of that index the phase reads as Canceled, so neither a
/// press nor a release is seen.
/// </summary>
public class Utility
{
    public static TouchPhase getTouched_Phase2D(int _Index)
    {
        if (Input.touchCount > _Index)
        {
            return Input.GetTouch(_Index).phase;
        }
        return TouchPhase.Canceled;
    }

    public static bool isClicked_2D(BoxCollider2D _Collider)
    {
        return Input.touchCount > 0 && _Collider.OverlapPoint(getPositionVector2());
    }

    /// <summary>
    /// The first touch in world units.
    /// </summary>
    public static Vector2 getPositionVector2()
    {
        return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
    }
}
