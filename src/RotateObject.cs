/*
 * Spins the object about Z by speed degrees each frame, scaled by timeScale so it stops when
 * timeScale is 0.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
    [SerializeField]
    float speed = 5;
    private void Update() {
        transform.Rotate(new Vector3(0, 0, speed * Time.timeScale));
    }
}
