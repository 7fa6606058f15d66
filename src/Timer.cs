/*
 * Counts down whole seconds on a Text: Play(3) shows 3, 2, 1, one second apart, then clears it;
 * Play(0) clears it at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    Text text;

    private void Awake()
    {
        text = GetComponent<Text>();
    }

    public void Play(int seconds)
    {
        // Restarting cancels a running countdown, so two countdowns never write to the text
        // together.
        StopAllCoroutines();
        StartCoroutine(IPlay(seconds));
    }

    IEnumerator IPlay(int seconds)
    {
        for (int i = seconds; i > 0; i--)
        {
            text.text = i + "";
            yield return new WaitForSeconds(1);
        }
        text.text = string.Empty;
    }
}
