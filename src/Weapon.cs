/*
 * The first character without a weapon to touch this weapon picks it up, and the weapon moves to
 * that character's right hand. After that, hitting any other character deals damage, and the kill
 * is credited to the holder.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public bool used;
    [SerializeField] float damage = 50;
    CharacterWeapons holder;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The collider may belong to a limb, so the character is looked up through the parents.
        CharacterWeapons character = collision.collider.GetComponentInParent<CharacterWeapons>();
        if (character == null)
        {
            return;
        }
        if (!used)
        {
            if (!character.usedWeapon)
            {
                used = true;
                holder = character;
                character.usedWeapon = true;
                character.weapon = this;
                transform.SetParent(character.GetComponent<CharacterParts>().rightHand);
            }
        }
        else if (character != holder)
        {
            character.GetComponent<CharacterParams>().TakeDamage(damage, holder.GetComponent<Nickname>());
        }
    }
}
