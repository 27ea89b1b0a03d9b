using UnityEngine;

public class GoUpAndDown : MonoBehaviour {

    public float speed = 5;
    public bool goingUp = true;
    public float downPos = -5, upPos = 5;


    // Update is called once per frame
    void Update()
    {
        if (goingUp)
        {
            transform.localPosition += Vector3.up * speed * Time.deltaTime;
            if (transform.localPosition.y >= upPos)
                goingUp = false;
        }
        else
        {
            transform.localPosition += Vector3.down * speed * Time.deltaTime;
            if (transform.localPosition.y <= downPos)
                goingUp = true;
        }

    }
}
