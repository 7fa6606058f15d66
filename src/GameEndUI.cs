/*
 * Runs the end-of-round panel. ShowPanel picks one of three multiplier buttons from the saved
 * MutlMoney step and fades the panel in. It fills in time, winner and score, and credits the score
 * to Money. MultMoney, after a successful rewarded ad, replaces that credit with a multiplied one
 * and advances the step, which cycles 0, 1, 2.
 */
using garlavio.ad;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndUI : MonoBehaviour {
    FadeGroup fadeGroup;
    [SerializeField]
    private GameObject xxButton;
    [SerializeField]
    private GameObject xxxButton;
    [SerializeField]
    private GameObject xxxxButton;

    [Header("UI")]
    [SerializeField]
    Text gameTime;
    [SerializeField]
    Text score;
    [SerializeField]
    Text whoWin;

    private void Awake() {
        fadeGroup = GetComponent<FadeGroup>();
    }
    public void ShowPanel() {
        // Exactly one button shows for steps 0, 1 and 2. Any other stored value leaves all three
        // as they were.
        if(PlayerPrefs.GetInt("MutlMoney") == 0) {
            xxButton.gameObject.SetActive(true);
            xxxButton.gameObject.SetActive(false);
            xxxxButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("MutlMoney") == 1) {
            xxButton.gameObject.SetActive(false);
            xxxButton.gameObject.SetActive(true);
            xxxxButton.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("MutlMoney") == 2) {
            xxButton.gameObject.SetActive(false);
            xxxButton.gameObject.SetActive(false);
            xxxxButton.gameObject.SetActive(true);
        }

        fadeGroup.UnFade();

        float _gameTime = GameController.instance.gameTime;
        // Whole seconds split into minutes and zero-padded seconds, e.g. 125.7 becomes 2:05.
        gameTime.text = string.Format("{0}:{1:00}", (int)_gameTime / 60, (int)_gameTime % 60);
        Nickname _winner = GameController.instance.lastAlived.GetComponent<Nickname>();
        whoWin.text = _winner.nickName;

        // The score is the winner's kills plus one, so a winner with 0 kills still scores 1.
        int _score = (_winner.kills + 1);

        score.text = _score + "";

        // The achievement is reported only when the round lasted 10 seconds or less.
        if(GameController.instance.gameTime <= 10f) {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100, (bool success) => {
                
            });
        }


        // This base credit is taken back by MultMoney before the multiplied amount is added.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + _score);
    }

    public void LoadNextLevel() {
        GameController.instance.StartGame();
        fadeGroup.Fade();
    }

    public void MainMenu() {
        NewMainMenu.instance.StopGame();
        fadeGroup.Fade();
    }

    public void MultMoney() {
        Debug.Log("mult money");
        AdsMaster.ShowReward((bool success )=> {
            if (success) {
                // Hiding all three buttons removes the way to claim the reward again on this
                // panel.
                xxButton.gameObject.SetActive(false);
                xxxButton.gameObject.SetActive(false);
                xxxxButton.gameObject.SetActive(false);
                Nickname _winner = GameController.instance.lastAlived.GetComponent<Nickname>();
                int _score = (_winner.kills + 1);
                // Removes the base credit added in ShowPanel so the score is not counted twice.
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - _score);
                // Multiplier per step: 0 gives x2, 1 gives x4, 2 gives x6. E.g. 3 kills gives a
                // score of 4, which becomes 8 at step 0.
                int x = 2 * (PlayerPrefs.GetInt("MutlMoney") + 1);
                _score *= x;
                score.text = _score + "";
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + _score);
                
                PlayerPrefs.SetInt("MutlMoney", PlayerPrefs.GetInt("MutlMoney") + 1);
                // After step 2 the counter wraps back to 0.
                if (PlayerPrefs.GetInt("MutlMoney") > 2) {
                    PlayerPrefs.SetInt("MutlMoney", 0);
                }
            }
        });
    }
    
}
