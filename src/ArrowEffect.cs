using UnityEngine;

public class ArrowEffect : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        // Pingpongs x between its starting value and 0.98. Since this is speed-based, the cycle
        // length depends on that distance.
        iTween.ScaleTo(gameObject, iTween.Hash("x", .98, "loopType", iTween.LoopType.pingPong, "speed",  0.1f, "easeType", iTween.EaseType.linear));
    
    }
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
