using UnityEngine;

/// <summary>
/// Switches the canvas named SoundBtnCanvas to camera space so it renders through the tk2d screen
/// camera of the assigned camera object.
/// </summary>
public class AddCameraToCanvas : MonoBehaviour {

    public GameObject _Camera;
    // Use this for initialization
    void Start () {
        GameObject.Find("SoundBtnCanvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        GameObject.Find("SoundBtnCanvas").GetComponent<Canvas>().worldCamera = _Camera.GetComponent<tk2dCamera>().ScreenCamera;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
