using UnityEngine;

public class AnimationStart : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        // The integer upper bound is exclusive, giving 0..20, so speed is 0.90 to 1.10.
        float speedOffset = (Random.Range(0,21)-10)/100f;

        anim.speed = 1+speedOffset;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
