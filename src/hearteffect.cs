using UnityEngine;

public class hearteffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Pulses x and y between the start scale and 0.8 every 0.5 s; z is left untouched.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.8f, "y",0.8f, "time", .5f, "easetype",iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
