/*
 * Fills a UI Image from empty to full at 0.005 per frame, about 200 frames, restarting from empty
 * on each enable.
 */
using UnityEngine;

public class FillUp : MonoBehaviour {

	public bool b_start;
	void OnEnable(){
		this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount = 0;
	}
	void Update () {
	
		if (this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount < 1) {
			this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount += 0.005f;
		}
	}
}
