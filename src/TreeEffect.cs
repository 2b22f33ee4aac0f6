/*
 * Swaps two sprites every second, first Go1 opaque and Go2 transparent, then the reverse. Each
 * method schedules the other with Invoke, so the cycle has no end of its own.
 */
using UnityEngine;

public class TreeEffect : MonoBehaviour {
	public GameObject Go1;
	public GameObject Go2;

	// Use this for initialization
	void Start () {
		DoorOpenActive();
	}
	void DoorOpenActive()
	{
		Go1.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,1);
		Go2.GetComponent<SpriteRenderer> ().color =new Color (1, 1,1,0);
		Invoke("DoorLeftActive", 1);
	}
	void DoorLeftActive()
	{
		Go2.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,1);
		Go1.GetComponent<SpriteRenderer> ().color = new Color (1, 1,1,0);
		Invoke("DoorOpenActive", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
