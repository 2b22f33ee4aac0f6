/*
 * Fills a UI Image from empty at 0.05 per frame, so it is full after about 20 frames, restarting
 * on each enable.
 */
using UnityEngine;

public class FillUpFast : MonoBehaviour {

	public bool b_start;
	void OnEnable(){
		this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount = 0;
	}
	void Update () {
		
		if (this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount < 1) {
			this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount += 0.05f;
		}
	}
}
