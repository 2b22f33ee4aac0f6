/*
 * Runs a repeating wipe on this UI Image and the Image of its first child. Both fill from empty at
 * 0.005 per frame. Once this Image is full, its fill origin flips to 1 and it drains from there,
 * so the filled band appears to sweep across and leave. When it is empty, both origins go back to
 * 0 and the cycle restarts. b_start marks the draining half.
 */
using UnityEngine;

public class filAmountBothOrigen : MonoBehaviour {

	public bool b_start;
	
	void OnEnable(){
		this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount = 0;
		this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount = 0;
		this.gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=0;
		this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=0;
	}
	void Update () {
		if (!b_start) {
			// Each half takes 200 frames at 0.005 per frame, about 3.3 seconds at 60 frames per
			// second.
			if (this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount < 1) {
				this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount += 0.005f;
				this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount += 0.005f;
             
			} else {
				this.gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=1;
				this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=0;
				b_start = true;
			}
		} else {
			if (this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount > 0) {
				// The child is already full at this point, and Image caps fillAmount at 1, so
				// adding here keeps it full.
				this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount += 0.005f;
				this.gameObject.GetComponent< UnityEngine.UI.Image> ().fillAmount -= 0.005f;
                


			} else {
				this.gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=0;
				this.gameObject.transform.GetChild (0).gameObject.GetComponent< UnityEngine.UI.Image>().fillOrigin=0;
				b_start = false;
			}
		}
	}
}
