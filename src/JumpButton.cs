/*
 * Turns a press on this UI element into a delayed jump for the game's player. The player's
 * CharacterController is looked up once at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JumpButton : EventTrigger
{
    EventTrigger button;
    CharacterController characterController;
	// Use this for initialization
	void Start () {
        GameObject player = GameController.instance.player;
        characterController = player.GetComponent<CharacterController>();
    }
    /// <summary>
    /// Acts on press-down, not on release or click.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        characterController.DelayJump();
    }
}
