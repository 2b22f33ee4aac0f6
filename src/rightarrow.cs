using UnityEngine;

public class rightarrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Bobs 0.2 units toward negative x and back every 0.5 s, around its Start position.
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x-0.2f, this.gameObject.transform.position.y, -1f), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
