/*
 * After each enable, the text counts up from startVal at five per second. Once i_wait seconds have
 * passed, it goes blank, and 0.3 seconds later it shows endVal.
 */
using UnityEngine;

public class TextEnable : MonoBehaviour {
	public int startVal;
	public int endVal;
	float val;
	int a;
	float waitingVal;
	public float i_wait;
	public bool b_start;
	void OnEnable () {
		a = endVal;
		waitingVal = 0;
		b_start = false;
		val = startVal;
		this.gameObject.GetComponent< UnityEngine.UI.Text>().text = "" + startVal;
	}
	
	void Update () {
		waitingVal+=Time.deltaTime;
		if(!b_start){
			// If startVal is 0 or less, val is reset every frame and the text stays at startVal;
			// with startVal 10 and i_wait 2, it reaches about 20.
			if(val>0){
				val+=Time.deltaTime*5;
				this.gameObject.GetComponent< UnityEngine.UI.Text> ().text = ""+((int)val);
			}else{
				val = startVal;
			}
			if(waitingVal>=i_wait){
				b_start = true;
				this.gameObject.GetComponent< UnityEngine.UI.Text> ().text = "";
				Invoke("showText",0.3f);
			}
		}
	}
	void showText(){
		this.gameObject.GetComponent< UnityEngine.UI.Text> ().text = "" +a;
	}
}
