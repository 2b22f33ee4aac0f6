// Replacement for the parts of 2D Toolkit (tk2d) that the game's scripts use, written from how they
// use them: the button, the camera and the sprite collection type.
using UnityEngine;

// While enabled, a click (pressed and released on its object) sends messageName with messageParameter
// to targetObject; a disabled button ignores the click.
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public int messageParameter;
    bool pressed;

    void OnMouseDown()
    {
        pressed = enabled;
    }

    void OnMouseUp()
    {
        if (pressed && enabled) targetObject.SendMessage(messageName, messageParameter);
        pressed = false;
    }
}

public class tk2dCamera : MonoBehaviour
{
    public Camera ScreenCamera => GetComponent<Camera>();
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
