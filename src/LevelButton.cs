/*
 * Makes any click on the attached Button load the "GameLevel" scene, whichever level the button
 * stands for.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {
    Button button;
    private void Awake() {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }
    private void OnClick() {
        SceneManager.LoadScene("GameLevel");
    }
}
