using UnityEngine;

public class CranEffect : MonoBehaviour {
   
   

    // Use this for initialization
    void Start () {
        // Pre-tilts to -3, so the swing runs from -3 to +3 over one second each way.
        gameObject.transform.Rotate(new Vector3(0, 0, -3));
        iTween.RotateTo(gameObject, iTween.Hash("z", 3, "loopType",
            iTween.LoopType.pingPong, "time", 1f, "easeType", iTween.EaseType.linear));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
