using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An on-screen stick: dragging gives horizontal and vertical from -1 to 1, the finger's offset
/// from the stick over its radius in pixels; letting go centres it again.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public float radius = 50f;
	public float horizontal;
	public float vertical;

	public void OnDrag (PointerEventData eventData) {
		Vector2 offset = eventData.position - (Vector2)transform.position;
		horizontal = Mathf.Clamp(offset.x / radius, -1f, 1f);
		vertical = Mathf.Clamp(offset.y / radius, -1f, 1f);
	}

	public void OnPointerUp (PointerEventData eventData) {
		horizontal = 0;
		vertical = 0;
	}
}
