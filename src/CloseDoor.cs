using UnityEngine;
using System.Collections;


public class CloseDoor : MonoBehaviour {

    public float finalYScale;


    // Use this for initialization
    void Start () {



    }
	
	// Update is called once per frame
	void Update () {




    }

    public void CloseTheDoor()
    {
        Vector3 newV = new Vector3(gameObject.transform.localScale.x, finalYScale, 1f);
        Hashtable ht = iTween.Hash("scale", newV, "time", 1);
        iTween.ScaleTo(gameObject, ht);
    }
}
