/*
 * Steers a character's aim. While it holds a weapon and has a target, each physics step pushes the
 * upper right arm toward the target and pushes the upper spine the opposite way. When it has no
 * target, it scans objects tagged Player and Weapon and picks the nearest living opponent's head.
 * An AI without a weapon may instead pick the nearest unused weapon. A target is dropped when the
 * tracked opponent dies or, during a weapon hunt, after three seconds. The code relies on
 * CharacterParts and the CharacterController component on the same object, and on
 * GameController.instance being set before Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterWeapons : MonoBehaviour
{
    CharacterParts charParts;
    CharacterController charControll;
    public bool usedWeapon;
    public Weapon weapon;
    public bool findWeapon;
    public bool useAimJoystick;
    public Transform target;
    Stick androidJoystickAim;
    public CharacterParams targetParams;
    /// <summary>
    /// Seconds spent heading for a weapon; when it reaches 3 it is reset to 0 and the hunt is
    /// abandoned.
    /// </summary>
    float findTimer;

    List<GameObject> players;
    List<GameObject> weapons;
    List<GameObject> unusedWeapons;

    void Start()
    {
       androidJoystickAim = GameController.instance.androidJoystickAim;

        charParts = GetComponent<CharacterParts>();
        charControll = GetComponent<CharacterController>();
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        if (target != null)
        {
            Gizmos.DrawLine(charParts.head.position, target.position);
        }
    }
    public void FixedUpdate()
    {
        if (charControll.isAI)
        {
            if (usedWeapon)
            {
                if (target != null)
                {
                    // dir is the unit vector from the upper arm toward the target. The force is
                    // applied one unit along the arm's negative local up axis, off the arm's
                    // centre, so it swings the arm as well as pulling it. For example, with the
                    // arm at (0,0) and the target at (3,4), dir is (0.6,0.8), the arm gets
                    // (150,200) and the spine gets (-153,-204).
                    Vector3 dir = -(charParts.rightHandUpper.transform.position - target.transform.position).normalized;
                    charParts.rightHandUpper.AddForceAtPosition((dir * 250), charParts.rightHandUpper.transform.position - charParts.rightHandUpper.transform.up);
                    charParts.spineUpper.AddForce((-dir * 255));
                }
            }
            else if (findWeapon)
            {
                // Counts physics time, because deltaTime equals the fixed step here. Clearing the
                // target lets the check at the end of this method choose a new one in the same
                // step.
                findTimer += Time.deltaTime;
                if (findTimer >= 3)
                {
                    findTimer = 0;
                    target = null;
                    findWeapon = false;
                }
            }

        }
        else
        {
            if (usedWeapon)
            {
                // Both joystick settings lead to the same push toward the target.
                if (!useAimJoystick)
                {
                    if (target != null)
                    {
                        Vector3 dir = -(charParts.rightHandUpper.transform.position - target.transform.position).normalized;
                        charParts.rightHandUpper.AddForceAtPosition((dir * 250), charParts.rightHandUpper.transform.position - charParts.rightHandUpper.transform.up);
                        charParts.spineUpper.AddForce((-dir * 255));
                    }
                }
                else if (target != null)
                {

                    Vector3 dir = -(charParts.rightHandUpper.transform.position - target.transform.position).normalized;
                    charParts.rightHandUpper.AddForceAtPosition((dir * 250), charParts.rightHandUpper.transform.position - charParts.rightHandUpper.transform.up);
                    charParts.spineUpper.AddForce((-dir * 255));
                }
            }
        }


        // Drops a target whose owner has died, so the null check below reacquires a target in the
        // same step.
        if (targetParams != null)
        {
            if (targetParams.isDeath)
            {
                targetParams = null;
                target = null;
            }
        }
        // Runs on every physics step while nothing is targeted, and each run repeats the tag
        // searches.
        if (target == null)
        {
            GetTarget();
        }
    }

    private void GetTarget()
    {
        // All three lists are rebuilt on every call, so objects spawned or destroyed since the
        // last call are picked up.
        unusedWeapons = new List<GameObject>();
        players = new List<GameObject>();
        weapons = new List<GameObject>();

        players.AddRange(GameObject.FindGameObjectsWithTag("Player"));
        weapons.AddRange(GameObject.FindGameObjectsWithTag("Weapon"));
        for (int i = 0; i < weapons.Count; i++)
        {
            Weapon wep = weapons[i].GetComponent<Weapon>();
            // Every Weapon-tagged object is expected to carry a Weapon component.
            if (!wep.used)
            {
                unusedWeapons.Add(weapons[i]);
            }
        }


        // Removes the character itself so that it never targets itself.
        GameObject currPlayer = players.Find(x => x == gameObject);
        if (currPlayer != null)
        {
            players.Remove(currPlayer);
        }
        // Every Player-tagged object is expected to carry CharacterParams; dead characters are
        // excluded before the distance check.
        players.RemoveAll(x => x.GetComponent<CharacterParams>().isDeath == true);

        GameObject closestPlayer = FindClosest(players);
        if (charControll.isAI)
        {
            if (usedWeapon)
            {
                if (closestPlayer == null)
                {
                    return;
                }
                // The root transform is read first to fetch CharacterParams, which the death check
                // uses. The target is then swapped to the head so aiming tracks the head.
                target = closestPlayer.transform;
                targetParams = target.GetComponent<CharacterParams>();
                target = target.GetComponent<CharacterParts>().head.transform;
            }
            else
            {
                GameObject closestWeapon = FindClosest(unusedWeapons);
                // Random.Range(0,10) on ints yields 0 to 9, so >= 5 gives a 50% chance per call to
                // hunt the nearest unused weapon when one exists. A weapon target sets no
                // targetParams, so only the three-second timer clears it.
                if (UnityEngine.Random.Range(0, 10) >= 5 && closestWeapon != null)
                {
                    target = closestWeapon.transform;
                    findWeapon = true;
                }
                else if (closestPlayer != null)
                {
                    target = closestPlayer.transform;
                    targetParams = target.GetComponent<CharacterParams>();
                    target = target.GetComponent<CharacterParts>().head.transform;
                }
            }
        }
        else
        {
            // When there is no living opponent, closestPlayer is null and reading its transform
            // throws. The exception is swallowed, target stays null, and the search repeats on the
            // next step.
            try
            {
                target = closestPlayer.transform;
                targetParams = target.GetComponent<CharacterParams>();
                target = target.GetComponent<CharacterParts>().head.transform;

            }
            catch (System.Exception)
            {
            }
        }
    }
    /// <summary>
    /// Linear scan by distance from this object. Because the comparison is strict, ties keep the
    /// earlier item. It returns null for an empty list or when every item is 999999999 units away
    /// or farther.
    /// </summary>
    public GameObject FindClosest(List<GameObject> objs)
    {
        float minDist = 999999999;
        GameObject finalObj = null;
        for (int i = 0; i < objs.Count; i++)
        {
            float dist = Vector3.Distance(transform.position, objs[i].transform.position);
            if (dist < minDist)
            {
                minDist = dist;
                finalObj = objs[i];
            }
        }

        return finalObj;
    }

}
