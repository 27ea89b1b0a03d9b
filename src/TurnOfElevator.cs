/*
 * Enables the elevator's GoUpAndDown movement when an object tagged Ball enters this trigger.
 */
using UnityEngine;

public class TurnOfElevator : MonoBehaviour {
	public GameObject elevator;

	void Start () {

	}
	
	void Update () {

	}

	public void OnTriggerEnter2D(Collider2D collider) {
		if (collider.tag != "Ball") {
			return;
		}

		elevator.GetComponent<GoUpAndDown>().enabled = true;
	}
}
