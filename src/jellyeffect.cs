/*
 * Makes the object wobble: Start squashes x to 0.9 and back in fast elastic ping-pong swings. The
 * tween names scaleeffect on this object as its oncomplete callback; scaleeffect starts a slower
 * 0.8-second squash of y.
 */
using UnityEngine;

public class jellyeffect : MonoBehaviour {

	// Use this for initialization

	void Start () {
	iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.9f, "y",1f, "time", .3f,"easetype",iTween.EaseType.easeOutElastic, 
		                                             "loopType", iTween.LoopType.pingPong,"oncomplete","scaleeffect","oncompletetarget",this.gameObject));
	}
	void scaleeffect(){
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1f, "y",0.9f, "time", .8f,"easetype",iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));

	}
	// Update is called once per frame
	void Update () {
	
	}
}
