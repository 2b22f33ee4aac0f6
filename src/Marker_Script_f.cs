/*
 * Lets the player drag this object rightward only, up to x 2.22, while the drag sound plays. The
 * drag and sound code runs only for an object that passes the name check. Enabling turns on both
 * packet objects and allows dragging. Any 2D collision swaps the icon sprite for the marker
 * sprite.
 */
using UnityEngine;
public class Marker_Script_f : MonoBehaviour {
    
    public float moveAway;
    public GameObject Marker_icon;
    public GameObject Marker;
    public GameObject Current_Packet;
    public GameObject Next_Packet;
    Vector2 offset;
	private float distance = 10;
	private Vector3 initialPos=new Vector3(0,0,0);
    public GameObject indication;
    public GameObject markerLine;
    public Vector3 pos;
    public Vector3 pos1;
    public bool b_left;
    public bool enablescr;
    float x;
    float y;
    float z;
    public string funtio;
     public float val;
    void OnEnable()
    {
        enablescr = true;
        Current_Packet.SetActive(true);
        Next_Packet.SetActive(true);
        
    }
	void Start()
	{
		initialPos=this.gameObject.transform.position;
	}
    void OnMouseDrag()
    {
        if (enablescr)
        {
            // distance is the depth handed to ScreenToWorldPoint, so the pointer maps to a plane
            // 10 units in front of the main camera.
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);

            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
		if (transform.name == "") {
			GameObject.Find ("").GetComponent<AudioSource>().Play();
			// Clamp takes the current x as its minimum, so x can only grow: from x 1.0, a pointer
			// at 0.5 leaves it at 1.0, and a pointer at 3 gives 2.22.
			transform.position=new Vector2(Mathf.Clamp(curPosition.x +offset.x, transform.position.x, 2.22f),transform.position.y);

			if(this.transform.localPosition.x>=2.22){
				// Removing only this component ends all drag handling and leaves the object where
				// it stopped.
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
			}
		}
        }
    }
    void OnMouseDown()
    {
        if (enablescr)
        {
        }
    }
    void OnMouseUp()
    {
        if (enablescr)
        {
		// Releasing the press stops the sound that dragging started.
		if (transform.name == "") {
			GameObject.Find ("").GetComponent<AudioSource>().Stop();
		}
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        Marker_icon.GetComponent<SpriteRenderer>().enabled = false;
        Marker.GetComponent<SpriteRenderer>().enabled = true;
    }
}
