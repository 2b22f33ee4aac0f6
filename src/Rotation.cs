using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {


		// Not looped: about 15000 degrees at 20 per second runs roughly 750 s, then stops.
		gameObject.transform.Rotate (new Vector3 (0, 0, 5));
		//speed determines how many degrees the Object rotates per second
		
		iTween.RotateTo (this.gameObject, iTween.Hash ("z", -15000f, "speed", 20f, "easeType", iTween.EaseType.linear));


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
