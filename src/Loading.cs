/*
 * Loading overlay reached through a static instance. Show and Hide play the matching Animator
 * state one frame after the request, and each request cancels one still pending. The autoShow and
 * autoHide flags queue these calls from Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour{
    RawImage image;
    Animator anim;

    public static Loading instance;
    [SerializeField]
    bool autoHide;
    [SerializeField]
    bool autoShow;
    [SerializeField]
    float speed = 0.2f;

    private void Awake() {
        anim = GetComponent<Animator>();
        image = GetComponentInChildren<RawImage>();
        // Each Awake overwrites the instance, so the most recently woken overlay is the one other
        // scripts reach.
        instance = this;
        if (autoShow) {
            // Invoke with zero delay still runs later, not inside Awake.
            Invoke("Show", 0f);
        }
        if(autoHide) {
            Invoke("Hide", 0f);
        }
    }

    public void Show() {
        StopAllCoroutines();
        StartCoroutine(IShow());
    }
    public void Hide() {
        StopAllCoroutines();
        StartCoroutine(IHide());
    }

    private IEnumerator IShow() {
        // Waits one frame before playing the animation.
        yield return null;
        anim.Play("Show");
    }

    private IEnumerator IHide() {
        yield return null;
        anim.Play("Hide");
    }
}
