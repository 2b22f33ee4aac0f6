using UnityEngine;

public class MoveTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
   /// <summary>
   /// Thin wrapper over iTween.MoveTo; oncompltefunction is sent by name to obj after the delay and
   /// the move.
   /// </summary>
   public void Moveto(GameObject gameobjectname,float X,float Y,float time,float delaytime,iTween.EaseType easingEffect,string oncompltefunction,GameObject obj){
        iTween.MoveTo(gameobjectname, iTween.Hash("x", X,"y",Y, "time", time,"delay",delaytime,"easetype",easingEffect,"oncomplete",oncompltefunction,"oncompletetarget",obj));
    }

	// Update is called once per frame
	void Update () {
	
	}
}
