/*
 * Pushes a character by force each physics step: the player toward the shared joystick direction,
 * an AI toward its weapon target, with nothing while dead. Push and DelayJump are actions gated by
 * cooldowns. Push hits every other living character in GameController's list and then shakes the
 * camera.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour
{
    public bool isAI;
    public float pushDelay;
    [SerializeField] float speed = 50;
    [SerializeField] float jumpForce = 500;
    [SerializeField] float jumpDelay = 1;
    [SerializeField] float pushForce = 1000;
    [SerializeField] float pushRadius = 50;
    /// <summary>
    /// Starts far in the past, so jumpDelay never blocks the first jump.
    /// </summary>
    float jumpTime = -100;
    Rigidbody2D body;
    CharacterParams charParams;
    CharacterWeapons charWeapons;

    private void Awake()
    {
        body = GetComponent<Rigidbody2D>();
        charParams = GetComponent<CharacterParams>();
        charWeapons = GetComponent<CharacterWeapons>();
    }

    public void FixedUpdate()
    {
        // The cooldown counter keeps rising even while dead and stops at 2. Push needs it at 2 and
        // resets it to 0, so pushes are at least 2 seconds apart.
        pushDelay = Mathf.Min(pushDelay + Time.deltaTime, 2);
        if (charParams.isDeath)
        {
            return;
        }
        if (isAI)
        {
            if (charWeapons.target != null)
            {
                // The offset is normalized, so the force is always speed, whatever the distance.
                body.AddForce((charWeapons.target.position - transform.position).normalized * speed);
            }
        }
        else
        {
            body.AddForce(GameController.instance.androidJoystick.direction * speed);
        }
    }

    public void Push()
    {
        if (pushDelay < 2)
        {
            return;
        }
        pushDelay = 0;
        foreach (GameObject character in GameController.instance.characters)
        {
            if (character != gameObject && !character.GetComponent<CharacterParams>().isDeath)
            {
                foreach (Rigidbody2D part in character.GetComponentsInChildren<Rigidbody2D>())
                {
                    // Every Rigidbody2D on the victim and its children gets the force, not only
                    // the root.
                    part.AddExplosionForce(pushForce, transform.position, pushRadius);
                }
            }
        }
        GameCamera.instance.Shake();
    }

    public void DelayJump()
    {
        // With jumpDelay 1, a call at 3.4 s after a jump at 2.9 s is ignored; a call at 3.9 s
        // jumps and resets the timer.
        if (Time.time - jumpTime < jumpDelay)
        {
            return;
        }
        jumpTime = Time.time;
        body.AddForce(Vector2.up * jumpForce);
    }
}
