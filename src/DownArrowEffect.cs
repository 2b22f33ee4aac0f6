/*
 * Makes the object bob down 0.2 units and back forever in half-second eased swings, with z pinned
 * at -1.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.position.x, this.gameObject.transform.position.y - 0.2f, -1f), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
		
	}
	
}
