/*
 * Makes a hold-to-open button: pressing opens every door in its doors array, and releasing closes
 * them, each through its OpenDoor component. Before opening, it closes the doors of any pressed
 * button tagged OnlyOneButton, so only one such button holds doors open at a time.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class TouchableButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public GameObject[] doors;
	/// <summary>
	/// Set on press and cleared on release; other buttons read it in OnPointerDown.
	/// </summary>
	public Boolean isPressed = false;

	void Start () {
		
	}

	void Update () {
		
	}

	public void ButtonPressed() {
	}

	public void OnPointerDown(PointerEventData eventData) {
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("OnlyOneButton");

		foreach (GameObject button in buttons) {
			TouchableButton touchableButton = button.GetComponent<TouchableButton>();
			if (touchableButton.isPressed) {
				foreach (GameObject door in touchableButton.doors) {
					door.GetComponent<OpenDoor>().CloseTheDoor();
				}
			}
		}

		isPressed = true;
		OpenDoors();
	}

	public void OnPointerUp(PointerEventData eventData) {
		isPressed = false;
		CloseDoors();
	}

	public void CloseDoors() {
		if (doors != null) {
			foreach (GameObject door in doors) {
				door.GetComponent<OpenDoor>().CloseTheDoor();
			}		
		}
	}

	public void OpenDoors() {
		if (doors != null) {
			foreach (GameObject door in doors) {
				door.GetComponent<OpenDoor>().OpenTheDoor();
			}		
		}
	}
}
