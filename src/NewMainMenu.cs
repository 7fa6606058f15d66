using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Menu controller for a scene that also hosts the game, reached through a static instance. It
/// moves the camera to the wardrobe position and back. It fades the game UI out when a round
/// starts. Stopping runs a timed sequence that ends by fading the UI back in.
/// </summary>
public class NewMainMenu : MonoBehaviour
{
    public static NewMainMenu instance;

    [SerializeField]
    private Vector3 garderobePos;

    [SerializeField]
    private FadeGroup gameUI;
    
    private void Awake() {
        instance = this;
        StartCoroutine(IStartMainMenu());
    }

    IEnumerator IStartMainMenu() {
        // Realtime waits are unaffected by Time.timeScale.
        yield return new WaitForSecondsRealtime(2f);
        gameUI.UnFade();
    }
    public void OpenGarderobe() {
        GameCamera.instance.moveToPos = true;
        GameCamera.instance.movePos = garderobePos;
    }

    public void OpenMainMenu() {
        GameCamera.instance.moveToPos = false;
    }

    public void StartGame() {
        gameUI.Fade();
        GameController.instance.StartGame();
    }

    public void StopGame() {
        StartCoroutine(IStopGame());
    }

    /// <summary>
    /// Order: level transition, stop the game, one scaled second, switch the game to menu state,
    /// then two realtime seconds before the UI returns.
    /// </summary>
    IEnumerator IStopGame() {
        LevelChanger.instance.MainMenu();
        GameController.instance.StopGame();
        yield return new WaitForSeconds(1f);
        GameController.instance.MainMenu();
        yield return new WaitForSecondsRealtime(2f);
        gameUI.UnFade();
    }
}
