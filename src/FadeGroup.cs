/*
 * Fades a CanvasGroup in or out by stepping alpha by speed once per frame, then snapping to the
 * end value. Starting either fade cancels any fade still running. Raycasts are blocked before a
 * fade-in starts, and interaction is turned off before a fade-out, so a half-faded panel never
 * takes clicks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeGroup : MonoBehaviour {
    private CanvasGroup canvasGroup;

    private void Awake() {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void UnFade(float speed = 0.02f) {
        StopAllCoroutines();
        StartCoroutine(IUnFade(speed));
    }

    public void Fade(float speed = 0.02f) {
        StopAllCoroutines();
        StartCoroutine(IFade(speed));
    }

    IEnumerator IUnFade(float speed) {
        canvasGroup.blocksRaycasts = true;
        // With the default 0.02 this runs about 50 frames. A speed of zero never reaches 1.
        for (float i = 0; i < 1; i += speed) {
            canvasGroup.alpha = i;
            yield return null;
        }
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
    }

    IEnumerator IFade(float speed) {
        canvasGroup.interactable = false;
        for (float i = 1; i > 0; i -= speed) {
            canvasGroup.alpha = i;
            yield return null;
        }
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
    }
}
