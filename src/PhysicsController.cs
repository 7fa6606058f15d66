/*
 * Turns simulation of the Rigidbody2D bodies under this object on or off, and moves the object by
 * an offset.
 */
using UnityEngine;

public class PhysicsController : MonoBehaviour
{
    public void DisablePhysics()
    {
        SetSimulated(false);
    }

    public void EnablePhysics()
    {
        SetSimulated(true);
    }

    void SetSimulated(bool simulated)
    {
        // Inactive children are skipped, because GetComponentsInChildren leaves them out by
        // default.
        foreach (Rigidbody2D body in GetComponentsInChildren<Rigidbody2D>())
        {
            body.simulated = simulated;
        }
    }

    public void Move(Vector3 offset)
    {
        transform.position += offset;
    }
}
