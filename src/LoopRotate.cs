using UnityEngine;

/// <summary>
/// Spins to z -1080, three turns, at 45 degrees per second, so 24 s per cycle before restarting.
/// </summary>
public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.transform.Rotate (new Vector3 (0, 0, 0));
		
		//speed determines how many degrees the Object rotates per second

		
		iTween.RotateTo (this.gameObject, iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
