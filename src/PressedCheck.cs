/*
 * Records whether a pointer is held on this UI element: isPressed is set on pointer down and
 * cleared on pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PressedCheck : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	public bool isPressed;

	void Start() {

	}

	// Update is called once per frame
	void Update () {

	}

	public void OnPointerDown(PointerEventData eventData) {
		isPressed = true;
	}

	public void OnPointerUp(PointerEventData eventData) {
		isPressed = false;
	}
}
