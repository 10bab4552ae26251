using UnityEngine;

public class WorldToScreen : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    // Start is called before the first frame update
    void Start()
    {
        // Viewport x and y run from 0 to 1 across the camera view.
        this.transform.position = Camera.main.WorldToViewportPoint(new Vector3(x,y,z));
    }
}
