/*
 * Tracks a character's health and death. The killing blow credits a kill to the attacker's
 * Nickname, and Reset restores the starting health and clears kills and parts.
 */
using UnityEngine;

public class CharacterParams : MonoBehaviour
{
    public float health = 100;
    public bool isDeath;
    float maxHealth;

    private void Awake()
    {
        // The health set in the inspector becomes the value Reset restores.
        maxHealth = health;
    }

    public void TakeDamage(float damage, Nickname attacker)
    {
        // A dead character takes no more damage, so each death counts one kill.
        if (isDeath)
        {
            return;
        }
        health -= damage;
        if (health <= 0)
        {
            isDeath = true;
            attacker.kills += 1;
        }
    }

    public void Reset()
    {
        health = maxHealth;
        isDeath = false;
        GetComponent<Nickname>().kills = 0;
        GetComponent<CharacterParts>().Reset();
    }
}
