/*
 * Makes a sprite blink without end by switching it between fully transparent and fully opaque
 * white.
 */
using UnityEngine;
using System.Collections;


public class BlinkEffect : MonoBehaviour {
    float time;
	// Use this for initialization
	void Start () {
        StartCoroutine(blinkEffect());
    
    }
	
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Each phase lasts a new random 0 to 1 seconds, and then the coroutine starts a fresh copy of
    /// itself to repeat the cycle.
    /// </summary>
    IEnumerator blinkEffect()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        StartCoroutine(blinkEffect());
     
	
	}
}
