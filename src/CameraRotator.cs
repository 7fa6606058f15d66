/*
 * Eases this object's rotation every frame toward the Euler angles at index currentAngle of
 * rotationAngles, at a rate scaled by rotationSpeed.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour
{
    public Vector3[] rotationAngles = new Vector3[] { new Vector3(0,0,0) } ;
    public int currentAngle = 0;

    [SerializeField] float rotationSpeed;


   private void LateUpdate()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotationAngles[currentAngle]), Time.fixedDeltaTime * rotationSpeed);
    }
}
