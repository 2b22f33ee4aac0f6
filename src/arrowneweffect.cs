/*
 * Moves the object between its start and a point 0.2 left and 0.2 down, with z set to 0, back and
 * forth forever.
 */
using UnityEngine;

public class arrowneweffect : MonoBehaviour {

    // Use this for initialization
    void Start() {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x-0.2f, gameObject.transform.position.y-0.2f, 0),
            "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }
}
