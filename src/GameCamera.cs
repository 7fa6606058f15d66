/*
 * Eases the camera toward movePos while moveToPos is set. Otherwise it eases toward a resting
 * point, savePos, which Shake knocks off randomly and which itself eases back to the position
 * captured at Awake. The static instance gives other scripts access to Shake.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    Camera cam;
    public static GameCamera instance;
    public bool moveToPos;
    public Vector3 movePos;
    Vector3 savePos;
    Vector3 savePos2;
    void Awake()
    {
        instance = this;
        cam = GetComponent<Camera>();
        savePos = transform.position;
        savePos2 = savePos;


    }
    public void Update()
    {
        if (moveToPos)
        {
            transform.position = Vector3.Lerp(transform.position, movePos, Time.deltaTime * 5);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, savePos, Time.deltaTime * 5);
            // savePos drifts back to savePos2 at the same rate that the camera follows savePos, so
            // a shake decays smoothly instead of snapping back.
            savePos = Vector3.Lerp(savePos, savePos2, Time.deltaTime * 5);

        }
    }
    public void Shake(float amount = 10)
    {
        // Each axis offset lies in [-0.5, 0.5] times amount; with the default of 10, the resting
        // point moves up to 5 units on x and y.
        savePos += new Vector3((-0.5f + UnityEngine.Random.value), (-0.5f + UnityEngine.Random.value), 0) * amount;
    }
}
