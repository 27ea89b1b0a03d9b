using UnityEngine;
using System.Collections;

public class OpenDoor : CloseDoor {

    public void OpenTheDoor()
    {
        Vector3 newV = new Vector3(gameObject.transform.localScale.x, 0, 1f);
        Hashtable ht = iTween.Hash("scale", newV, "time", 1);
        iTween.ScaleTo(gameObject, ht);
    }
}
