/*
 * At Start, turns off collisions between every pair of 2D colliders on this object and its
 * children, so a body's own parts never collide with each other.
 */
using UnityEngine;

public class SelfCollision : MonoBehaviour {
    private void Start() {
        Collider2D[] allColliders = GetComponentsInChildren<Collider2D>();

        foreach (Collider2D colliderA in allColliders) {
            foreach (Collider2D colliderB in allColliders) {
                Physics2D.IgnoreCollision(colliderA, colliderB);
            }
        }
    }
}
