/*
 * Counts DynamicScribble-tagged objects every frame and turns off kinematic mode once at least one
 * exists, letting physics drop the body.
 */
using UnityEngine;

public class WaitToDrop : MonoBehaviour
{
    public int CountShapesInLevel;

    void Update()
    {
        CountShapesInLevel = GameObject.FindGameObjectsWithTag("DynamicScribble").Length;
        
        if (CountShapesInLevel >= 1 )
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
}
