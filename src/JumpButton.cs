using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class JumpButton : EventTrigger
{
    EventTrigger button;
    CharacterController characterController;
	// Use this for initialization
	void Start () {
        List<GameObject> characters = new List<GameObject>();
        characters.AddRange(GameObject.FindGameObjectsWithTag("Player"));
        GameObject player = GameController.instance.player;
        characterController = player.GetComponent<CharacterController>();
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        characterController.DelayJump();
    }
}
