/*
 * Shows GameController's winner name and plays the Show animation, through a static instance set
 * on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinText : MonoBehaviour
{
    public static WinText instance;
    Text text;
    Animator anim;

    private void Awake()
    {
        instance = this;
        text = GetComponent<Text>();
        anim = GetComponent<Animator>();
    }

    public void Show()
    {
        text.text = GameController.instance.winName;
        anim.Play("Show");
    }
}
