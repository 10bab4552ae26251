/*
 * Grows the object in X and Y by speed units per second, then shrinks it at the same rate.
 * Direction flips when X reaches maxSize, and flips back when X falls to 1. Z is never changed.
 */
using UnityEngine;

public class Pulse : MonoBehaviour
{
    public float speed;
    public float maxSize;
    private bool growing;
    // Start is called before the first frame update
    void Start()
    {
        growing = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (growing) {
            transform.localScale = transform.localScale + new Vector3(Time.deltaTime * speed, Time.deltaTime * speed,0);
            if (transform.localScale.x >= maxSize) {
                growing = false; 
            }
        }
        else {
            transform.localScale = transform.localScale - new Vector3(Time.deltaTime * speed, Time.deltaTime * speed,0);
            // The lower turning point is an X scale of 1, whatever scale the object started at.
            if (transform.localScale.x <= 1)
                growing = true;
        }
    }
}
