/*
 * Moves the object back and forth along local x at speed units per second between leftPos and
 * rightPos.
 */
using UnityEngine;

public class BounceHorizontal : MonoBehaviour {

    public float speed = 5;
    public bool goingLeft = true;
    public float leftPos = -5, rightPos = 5;


    // Update is called once per frame
    void Update()
    {
        if (goingLeft)
        {
            transform.localPosition += Vector3.left * speed * Time.deltaTime;
            // Direction flips only after the bound is crossed, so x can overshoot by up to one
            // frame's movement.
            if (transform.localPosition.x <= leftPos)
                goingLeft = false;
        }
        else
        {
            transform.localPosition += Vector3.right * speed * Time.deltaTime;
            if (transform.localPosition.x >= rightPos)
                goingLeft = true;
        }

    }
}
