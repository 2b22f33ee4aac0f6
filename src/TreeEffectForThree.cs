/*
 * Shows three sprites in turn, one second each: Go1, then Go2, then Go3. Go4 is active only during
 * the Go3 step. Each step makes one sprite opaque and the other two transparent, then uses Invoke
 * to schedule the next step, so the three methods form an endless loop.
 */
using UnityEngine;

public class TreeEffectForThree : MonoBehaviour {
	public GameObject Go1;
	public GameObject Go2;
	public GameObject Go3;
	public GameObject Go4;
	// Use this for initialization
	void Start () {
		DoorOpenActive();
	}
	void DoorOpenActive()
	{	
		// Go4 is hidden again at the start of every cycle.
		Go4.SetActive(false);
		Go1.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,1);
		Go2.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,0);
		Go3.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,0);
		Invoke("DoorLeftActive", 1);
	}
	void DoorLeftActive()
	{
		Go2.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,1);
		Go1.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,0);
		Go3.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,0);
			Invoke("DoorLeftActive2", 1);
	}
	void DoorLeftActive2()
	{
		Go3.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,1);
		Go4.SetActive(true);
		Go2.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,0);
		Go1.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,0);
		Invoke("DoorOpenActive", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
