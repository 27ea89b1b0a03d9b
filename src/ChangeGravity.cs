/*
 * Alternates the object's 2D gravity every 4 seconds, starting with scale 1 and a red tint, then
 * scale -1 and a light-blue tint.
 */
using UnityEngine;
using System.Collections;

public class ChangeGravity : MonoBehaviour {

	

	// Use this for initialization
	void Start () {
       StartCoroutine( goDown());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator goUp()
    {
        GetComponent<Rigidbody2D>().gravityScale = -1;
        GetComponent<SpriteRenderer>().color = new Color(0, 0.75f, 1);
        // Each coroutine starts the other as it ends, so only one chain runs at a time.
        yield return new WaitForSeconds(4);
        StartCoroutine(goDown());
    }
    IEnumerator goDown()
    {
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<SpriteRenderer>().color = new Color(1, 0 , 0);
        yield return new WaitForSeconds(4);
        StartCoroutine(goUp());

    }
}
