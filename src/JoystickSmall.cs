using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on each chamber button. Dragging it writes the finger's offset from the button, in pixels,
/// into bManager.joyPos, which steers the bullet; letting go centres it again.
/// </summary>
public class JoystickSmall : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public bulletManager bManager;

	void Awake () {
		bManager = GameObject.Find("gameController").GetComponent<bulletManager>();
	}

	public void OnDrag (PointerEventData eventData) {
		bManager.joyPos = eventData.position - (Vector2)transform.position;
	}

	public void OnPointerUp (PointerEventData eventData) {
		bManager.joyPos = Vector3.zero;
	}
}
