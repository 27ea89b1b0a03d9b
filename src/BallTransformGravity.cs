using UnityEngine;

public class BallTransformGravity : MonoBehaviour {

    public bool toBlue = false;

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name =="TheBall")
        {
            Animator ballAnim = other.gameObject.GetComponent<Animator>();
            if (toBlue)
                ballAnim.Play("ToBlueBall");
            else
                ballAnim.Play("ToRedBall");


        }
    }
}
