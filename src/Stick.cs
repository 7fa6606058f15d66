/*
 * On-screen joystick: a drag sets direction from the stick center to the pointer, clipped to
 * length 1, and releasing sets it back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Stick : EventTrigger
{
    public Vector2 direction;

    public override void OnDrag(PointerEventData eventData)
    {
        direction = eventData.position - (Vector2)transform.position;
        // Shorter offsets keep their length, so a small drag gives a proportionally smaller force.
        if (direction.magnitude > 1)
        {
            direction = direction.normalized;
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        direction = Vector2.zero;
    }
}
