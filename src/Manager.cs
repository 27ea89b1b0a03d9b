using UnityEngine;

public class Manager : MonoBehaviour {

    // The number of levels; set it with the level scenes.
    public static int NUM_LEVELS = 60;
}
