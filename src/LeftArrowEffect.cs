using UnityEngine;

public class LeftArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        // Bobs 0.2 units right and back every 0.5 s around its position at Start, with z forced to
        // -1.
        iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x+0.2f, this.gameObject.transform.position.y, -1f), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
