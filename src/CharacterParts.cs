/*
 * Keeps references to a ragdoll's eleven limb rigidbodies and snapshots their local poses at
 * Awake. While reset mode is on, it eases each part back toward that snapshot on every physics
 * step. GetTransforms packs each part's world 2D position and rotation into a Vector3 (x, y, angle
 * in z), in the same part order that Awake uses to fill transforms. Reset and StopReset only
 * toggle the easing flag; GameController calls StopReset when a round starts or the menu opens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterParts : MonoBehaviour
{
    [Header("Spine")]
    public List<Transform> transforms = new List<Transform>();
    public Rigidbody2D spineUpper;
    public Rigidbody2D spineLower;
    [Header("Head")]
    public Rigidbody2D head;

    [Header("Left Hand")]
    public Transform leftHand;


    public Rigidbody2D leftHandUpper;
    public Rigidbody2D leftHandLower;

    [Header("Right Hand")]
    public Transform rightHand;


    public Rigidbody2D rightHandUpper;
    public Rigidbody2D rightHandLower;

    [Header("Left Leg")]
    public Transform leftLeg;
    public Rigidbody2D leftLegUpper;
    public Rigidbody2D leftLegLower;

    [Header("Right Leg")]
    public Transform rightLeg;
    public Rigidbody2D rightLegUpper;
    public Rigidbody2D rightLegLower;

    [Header("Other:")]
    public SpriteRenderer healthSprite;
    Vector3[] lastData;


    Vector3[] savePosData;
    Vector3[] saveRotData;
    private bool isReset;

    private void Awake()
    {
        // The order of these adds fixes the index that savePosData and saveRotData use for each
        // part, and it matches the slots GetTransforms fills.
        transforms.Add(spineUpper.transform);
        transforms.Add(spineLower.transform);
        transforms.Add(head.transform);
        transforms.Add(leftHandUpper.transform);
        transforms.Add(leftHandLower.transform);
        transforms.Add(rightHandUpper.transform);
        transforms.Add(rightHandLower.transform);
        transforms.Add(leftLegUpper.transform);
        transforms.Add(leftLegLower.transform);
        transforms.Add(rightLegUpper.transform);
        transforms.Add(rightLegLower.transform);

        // Both arrays are sized from the list, so index i in each array refers to the same
        // transform.
        savePosData = new Vector3[transforms.Count];
        saveRotData = new Vector3[transforms.Count];

        for (int i = 0; i < transforms.Count; i++)
        {
            // Local values are stored, so restoring them returns each part to its pose relative to
            // its parent, not to a world position.
            savePosData[i] = transforms[i].localPosition;
            saveRotData[i] = transforms[i].localEulerAngles;
        }
    }

    public void FixedUpdate()
    {
        if (isReset)
        {
            for (int i = 0; i < transforms.Count; i++)
            {
                Transform t = transforms[i];
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with a 0.02 step t
                // is 0.1 and each step closes 10% of the remaining gap. The Euler angles are
                // blended as plain numbers, so easing from 350 toward 10 sweeps back through 180
                // rather than crossing 0.
                t.localPosition = Vector3.Lerp(t.localPosition, savePosData[i], Time.deltaTime * 5);
                t.localEulerAngles = Vector3.Lerp(t.localEulerAngles, saveRotData[i], Time.deltaTime*5);
            }
        }
    }
    /// <summary>
    /// Builds a new array on each call. z holds Rigidbody2D.rotation in degrees, so each entry
    /// describes one part in the 2D plane.
    /// </summary>
    public Vector3[] GetTransforms()
    {
        Vector3[] partsData = new Vector3[11];
        partsData[0] = new Vector3(spineUpper.position.x, spineUpper.position.y, spineUpper.rotation);
        partsData[1] = new Vector3(spineLower.position.x, spineLower.position.y, spineLower.rotation);
        partsData[2] = new Vector3(head.position.x, head.position.y, head.rotation);
        partsData[3] = new Vector3(leftHandUpper.position.x, leftHandUpper.position.y, leftHandUpper.rotation);
        partsData[4] = new Vector3(leftHandLower.position.x, leftHandLower.position.y, leftHandLower.rotation);
        partsData[5] = new Vector3(rightHandUpper.position.x, rightHandUpper.position.y, rightHandUpper.rotation);
        partsData[6] = new Vector3(rightHandLower.position.x, rightHandLower.position.y, rightHandLower.rotation);
        partsData[7] = new Vector3(leftLegUpper.position.x, leftLegUpper.position.y, leftLegUpper.rotation);
        partsData[8] = new Vector3(leftLegLower.position.x, leftLegLower.position.y, leftLegLower.rotation);
        partsData[9] = new Vector3(rightLegUpper.position.x, rightLegUpper.position.y, rightLegUpper.rotation);
        partsData[10] = new Vector3(rightLegLower.position.x, rightLegLower.position.y, rightLegLower.rotation);

        return partsData;
    }

    /// <summary>
    /// Only raises the flag; the easing itself runs in FixedUpdate until StopReset clears it.
    /// </summary>
    public void Reset()
    {
        isReset = true;
    }
    public void StopReset()
    {
        isReset = false;
    }
}
