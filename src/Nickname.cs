/*
 * Holds a name and kill count; the player's name comes from PlayerPrefs, with the inspector value
 * as the default.
 */
using UnityEngine;

public class Nickname : MonoBehaviour
{
    public string nickName;
    public int kills;

    private void Awake()
    {
        if (!GetComponent<CharacterController>().isAI)
        {
            nickName = PlayerPrefs.GetString("Nickname", nickName);
        }
    }
}
