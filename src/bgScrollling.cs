/*
 * Scrolls a background texture sideways by shifting its material offset every frame, and starts
 * two named particle systems drawn at sorting order 50.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour
{
    public float speed;
    private Vector2 savedOffset;

    void Start ()
    {
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
        GameObject.Find("collision").GetComponent<ParticleSystem>().Play();
        GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
        GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
    }

    void Update ()
    {
        // Repeat wraps the offset into the range 0 to 1, so a speed of 0.25 at 5 seconds gives
        // 1.25, which wraps to 0.25.
        float x = Mathf.Repeat(Time.time * speed, 1);
        Debug.Log("X1 :" + x);
        Vector2 offset = new Vector2(x, 0);
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
    }
    void OnDisable()
    {
        // Changes to sharedMaterial reach every renderer that uses the material, so the offset
        // saved in Start is put back here.
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
