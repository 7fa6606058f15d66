/*
 * Runs the round cycle for four characters. Awake collects their CharacterParams, parks them, and
 * shows the menu. StartGame runs a coroutine that changes the level, resets the characters, and
 * after a countdown enables physics and the UI. While InGame, Update counts down a 30-second round
 * and ends it when time runs out or three characters are dead. IEndLevel picks the winner, raises
 * the saved round and kill totals in PlayerPrefs, reports to Social, shows an interstitial every
 * second round, and slows time to a stop before showing the end panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using garlavio.ad;

public class GameController : MonoBehaviour
{
    public GameObject player;
    [HideInInspector]
    public float gameTime;
    public enum GameState
    {
        Paused,
        InGame,
        EndLevel,
        LevelChanging,
        Starting,
        Ended,

    }

    public static GameController instance;

    public GameState currentState = GameState.Starting;

    [SerializeField] LevelChanger levelChanger;
    [SerializeField] Timer timer;
    public List<GameObject> characters = new List<GameObject>();
    /// <summary>
    /// Filled in Awake in the same order as characters; the loops that follow index it from 0 to 3.
    /// </summary>
    List<CharacterParams> charParams = new List<CharacterParams>();
    [SerializeField] FadeGroup GameUI;
    [SerializeField] GameObject pauseButton;
    [SerializeField] Text gameTimer;
    [SerializeField] Text roundsText;
    [SerializeField] Text killsText;
    [SerializeField] GameObject pausePanel;
    public GameEndUI gameEndUI;

    public Stick androidJoystick;
    public Stick androidJoystickAim;
    [HideInInspector]
    public CharacterParams lastAlived;
    [HideInInspector]
    public string winName;

    int playedLevels;
    public void Awake()
    {
        instance = this;
        Social.localUser.Authenticate(success =>
        {
            Debug.Log("Auth complete");
        });


        // If characters has fewer than four items, the indexing exception is swallowed and
        // charParams keeps only the entries read so far.
        try
        {
            for (int i = 0; i < 4; i++)
            {
                CharacterParams charp = characters[i].GetComponent<CharacterParams>();
                charParams.Add(charp);

            }
        }
        catch (System.Exception)
        {
        }


        // All four characters get DisablePhysics and a Move of 30 units up. Afterwards only the
        // player's physics is re-enabled, at (0,30,0).
        for (int i = 0; i < 4; i++)
        {
            PhysicsController pc = characters[i].GetComponent<PhysicsController>();
            pc.DisablePhysics();
            pc.Move(Vector3.up * 30);
        }

        player.transform.position = new Vector3(0, 30, 0);
        player.GetComponent<PhysicsController>().EnablePhysics();

        MainMenu();
   
    }
    /// <summary>
    /// Returning to Starting makes StartGame accept a new round. Restoring timeScale to 1 undoes a
    /// pause.
    /// </summary>
    public void StopGame()
    {
        garlavio.ad.AdsMaster.HideBanner();
        currentState = GameState.Starting;
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        GameUI.Fade(0.02f);
        pauseButton.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            CharacterParams charP = charParams[i];
            charP.Reset();
        }
    }

    public void MainMenu()
    {
        player.transform.position = new Vector3(0, 30, 0);
        player.GetComponent<CharacterParts>().StopReset();
        player.GetComponent<PhysicsController>().EnablePhysics();
        roundsText.text = PlayerPrefs.GetInt("Rounds")+"";
        killsText.text = PlayerPrefs.GetInt("Kills") + "";
    }

    public void Update()
    {
        if (currentState == GameState.InGame)
        {
            gameTime += Time.deltaTime;
            // The float is cast to int before dividing. For example, with gameTime at 12.4, 30 -
            // 12.4 = 17.6 becomes 17, which shows as "0:17".
            gameTimer.text = string.Format("{0}:{1:00}", (int)(30f - gameTime) / 60, (int)(30f - gameTime) % 60);
            // IEndLevel sets the state to EndLevel before its first yield, so on the next frame
            // this block is no longer entered.
            if (gameTime >= 30 )
            {
                EndLevel();
            }

            // lastAlived ends as the last living character in index order; when three are dead, it
            // is the single survivor.
            int playersDied = 0;
            for (int i = 0; i < 4; i++)
            {
                CharacterParams charP = charParams[i];
                if (charP.isDeath)
                {
                    playersDied += 1;
                }
                else
                {
                    lastAlived = charP;
                }
            }

            if (playersDied >= 3)
            {
                EndLevel();
            }
        }
        else
        {
            gameTimer.text = string.Empty;
        }
    }
    public void StartGame()
    {
        // Calls during Paused, InGame, LevelChanging or Ended are ignored, so a round cannot be
        // restarted mid-play.
        if (currentState == GameState.EndLevel || currentState == GameState.Starting)
        {
            StartCoroutine(IStartGame());
        }
    }
    IEnumerator IStartGame()
    {
        gameTime = 0;

        currentState = GameState.LevelChanging;
        levelChanger.ChangeLevel();
        for (int i = 0; i < 4; i++)
        {
            CharacterParams charP = charParams[i];
            charP.Reset();
        }
        yield return new WaitForSeconds(1);

        timer.Play(3);
        // The state becomes InGame as soon as timer.Play(3) is called, so gameTime starts counting
        // during the countdown; physics and the UI follow one second later.
        currentState = GameState.InGame;
        yield return new WaitForSeconds(1);
        GameUI.gameObject.SetActive(true);
        pauseButton.SetActive(true);
        gameTimer.gameObject.SetActive(true);
        GameUI.UnFade(0.1f);

        for (int i = 0; i < 4; i++)
        {
            characters[i].gameObject.SetActive(true);
            PhysicsController pc = characters[i].GetComponent<PhysicsController>();
            pc.EnablePhysics();
            // Ends the pose easing from CharacterParts so that physics alone drives the limbs.
            characters[i].GetComponent<CharacterParts>().StopReset();
        }
        AdsMaster.ShowBanner(null);
    }

    public void EndLevel()
    {

        // Stops an IStartGame that is still running, so its later steps cannot re-enable physics
        // or the UI after the round has ended.
        StopAllCoroutines();
        StartCoroutine(IEndLevel());
    }
    IEnumerator IEndLevel()
    {

        CharacterParams playerParams = player.GetComponent<CharacterParams>();
        // If the player died, the win goes to lastAlived. Otherwise it goes to the player, even
        // when other characters are still alive as time runs out.
        if (playerParams.isDeath)
        {
            winName = lastAlived.GetComponent<Nickname>().nickName;
        }
        else
        {
            winName = player.GetComponent<Nickname>().nickName;

        }

        PlayerPrefs.SetInt("Rounds", PlayerPrefs.GetInt("Rounds") + 1);
        int rounds = PlayerPrefs.GetInt("Rounds");

        // These thresholds are checked every round, so once a threshold is reached its achievement
        // is reported again on each later round; progress 100 marks it complete.
        if (rounds >= 10 )
        {
                Social.ReportProgress("ACHIEVEMENT_ROUNDS_10_ID", 100, (bool success) =>
            {

            });
        }
        if (rounds >= 50 )
        {
            Social.ReportProgress("ACHIEVEMENT_ROUNDS_50_A_ID", 100, (bool success) =>
            {

            });
            Social.ReportProgress("ACHIEVEMENT_ROUNDS_50_B_ID", 100, (bool success) =>
            {

            });
        }
        if (rounds >= 100 )
        {
            Social.ReportProgress("ACHIEVEMENT_ROUNDS_100_ID", 100, (bool success) =>
             {

             });
        }

        // The counter alternates between 0 and 1. Starting from 0, round one stores 1, round two
        // shows the ad and stores 0, and so on.
        int adCount = PlayerPrefs.GetInt("AD");
        if (adCount >= 1)
        {
            PlayerPrefs.SetInt("AD", 0);

            AdsMaster.ShowInterstitial(null, null);
 

        }
        else
        {
            adCount += 1;
            PlayerPrefs.SetInt("AD", adCount);

        }

    

        currentState = GameState.EndLevel;
        GameUI.Fade(0.1f);
        WinText.instance.Show();

        // Steps timeScale down by 0.02 per frame, about 50 frames. The waits that follow use real
        // time, because scaled waits would stall at a time scale near or at 0.
        for (float t = 1f; t > 0f; t -= 0.02f)
        {
            Time.timeScale = t;
            yield return null;
        }

        yield return new WaitForSecondsRealtime(1f);

        for (int i = 0; i < 4; i++)
        {
            PhysicsController pc = characters[i].GetComponent<PhysicsController>();
            pc.DisablePhysics();

        }
        Time.timeScale = 0;

        yield return new WaitForSecondsRealtime(0.3f);
        gameEndUI.gameObject.SetActive(true);
        gameEndUI.ShowPanel();

        // Adds the player's kills for this round to the stored lifetime total, and the leaderboard
        // below receives that cumulative figure.
        PlayerPrefs.SetInt("Kills", PlayerPrefs.GetInt("Kills") + player.GetComponent<Nickname>().kills);
        int kills = PlayerPrefs.GetInt("Kills");
        if (kills >= 10)
        {
            Social.ReportProgress("ACHIEVEMENT_KILLS_10_ID", 100, (bool success) =>
            {

            });
        }
        if (kills >= 50 )
        {
            Social.ReportProgress("ACHIEVEMENT_KILLS_50_ID", 100, (bool success) =>
            {

            });
        }
        if (kills >= 100)
        {
            Social.ReportProgress("ACHIEVEMENT_KILLS_100_ID", 100, (bool success) =>
            {

            });
        }

        Social.ReportScore(PlayerPrefs.GetInt("Kills"), "LEADERBOARD_KILLS_ID", (bool success) => {

        });

        Social.ReportProgress("ACHIEVEMENT_FIRST_ROUND_ID", 100, (bool success) =>
         {

         });
        // Time is restored only after the end panel is shown and the scores are reported.
        Time.timeScale = 1;

    }


    /// <summary>
    /// With timeScale at 0 and the state not InGame, Update's clock stops. UnPause always returns
    /// to InGame, whatever the state was before.
    /// </summary>
    public void Pause()
    {

        currentState = GameState.Paused;
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }
    public void UnPause()
    {
        currentState = GameState.InGame;
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }
}
