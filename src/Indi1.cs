/*
 * Loops the object in a straight one-second move toward (1.41, -2.06). The public endscene bounces
 * the object named next to (8.91, -1.14) and starts particles and sounds. When that move ends,
 * iTween calls nexteffect here, which adds a LeftArrowEffect so next starts bobbing.
 */
using UnityEngine;

public class Indi1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		iTween.MoveTo (gameObject, iTween.Hash("x",1.41f,"y",-2.06f,"time",1f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop,"oncomplete","",
											   "oncompletetarget",gameObject));
		
	}
public void endscene(){
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",8.91f,"y",-1.14f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,
		                                                  "oncomplete","nexteffect","oncompletetarget",gameObject));
		// i runs 1 to 2, so objects named subpar1 and subpar2 must exist with a ParticleSystem, or
		// the lookup throws.
		for (int i = 1; i <=2; i++) {
			GameObject.Find("subpar"+i).GetComponent<ParticleSystem>().Play();
		}
	
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play ();
	}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	void next(){
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
