using UnityEngine;

public class niddleNew : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Pre-tilting by -3 makes the swing run from -3 to 3 degrees, every 0.7 s.
		gameObject.transform.Rotate (new Vector3 (0, 0, -3));

		iTween.RotateTo (this.gameObject, iTween.Hash ("z",3, "loopType", iTween.LoopType.pingPong, "time", 0.7f, "easeType", iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
