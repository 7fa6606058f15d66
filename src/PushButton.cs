/*
 * On-screen push control. At Awake it finds the first "Player"-tagged object whose
 * CharacterController is not AI. A press calls Push on it, and each frame the child Image's fill
 * shows pushDelay halved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PushButton : EventTrigger
{
    CharacterController characterController;
    Image pushFill;

    private void Awake()
    {
        pushFill = transform.GetChild(0).GetComponent<Image>();
        var result = new List<GameObject>();
        result.AddRange(GameObject.FindGameObjectsWithTag("Player"));
        // If no object qualifies, Find returns null and the next line throws.
        GameObject player = result.Find(delegate (GameObject x) { return !x.GetComponent<CharacterController>().isAI; });
        characterController = player.GetComponent<CharacterController>();
    }

    public void Update()
    {
        // Image clamps fill to 0..1, so pushDelay 1 shows half and 2 or more shows full.
        pushFill.fillAmount = characterController.pushDelay / 2f;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        characterController.Push();
    }
}
