/*
 * Drains a UI Image from full to empty at 0.005 per frame, so the speed depends on frame rate, and
 * refills it on each enable.
 */
using UnityEngine;

public class FillDown : MonoBehaviour {

	public bool b_start;
	void OnEnable(){
		this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount > 0) {
			this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount -= 0.005f;
		}
	
	}
}
