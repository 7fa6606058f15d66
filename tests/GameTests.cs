/*
 * Integration tests that drive the game's scenes through text commands and check what ends up in
 * UI text, PlayerPrefs, console output and object state. Start resets the shared static state,
 * sends console output and errors to one writer, and loads and runs a scene. Each test then feeds
 * command strings to Do in order and reads objects by name through Get, TextOf and Active. Tests
 * are not run in parallel because PlayerPrefs, Console, Time.timeScale and the singletons are
 * global, so two tests running together would overwrite each other.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using garlavio.ad;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for each test, so every test gets its own output writer. Statics
/// such as PlayerPrefs and Time.timeScale carry over between tests unless Start resets them.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Gathers everything written to Console.Out and Console.Error after Start. The Contains and
    /// DoesNotContain checks search this whole text.
    /// </summary>
    StringWriter output = new StringWriter();

    /// <summary>
    /// Clears all PlayerPrefs and then writes only the given pairs, so a test starts from exactly
    /// the saved values it names. A key it leaves out reads as GetInt's default.
    /// </summary>
    void Start(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        // Resets time scale, since the pause and effects tests can leave it at 0, which would stop
        // time in the next test.
        Time.timeScale = 1;
        Engine.quit = false;
        // The reward test sets this to true. Without the reset, later x2 clicks would multiply the
        // score.
        AdsMaster.rewardWatched = false;
        // Both streams go to one writer, so text written to either one shows up in a single
        // search.
        Console.SetOut(output);
        Console.SetError(output);
        Scenes.Register();
        // Registration comes before Load so that the scene name can be resolved.
        Engine.Load(scene);
        Engine.Run(0.02f);
    }

    /// <summary>
    /// Runs commands strictly in order, so each command sees what the earlier ones changed.
    /// </summary>
    static void Do(params string[] commands) => Array.ForEach(commands, Program.Command);
    /// <summary>
    /// Names are looked up exactly as given, including dotted names such as "Player.head".
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string TextOf(string name) => Get<Text>(name).text;
    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as inactive even if its
    /// own flag is set.
    /// </summary>
    static bool Active(string name) => GameObject.Find(name).activeInHierarchy;
    static GameController Game => GameController.instance;

    /// <summary>
    /// The round-clock test reaches EndLevel 31.1 s after Play (1.1 + 1 + 28.8 + 0.2). Waiting 36 s
    /// after Play gets past the round's end and onto the end panel.
    /// </summary>
    void PlayRound() => Do("wait 3", "click Play", "wait 36");

    /// <summary>
    /// en-US is expected to load the language code "en", while ru-RU keeps its full code.
    /// </summary>
    [Theory]
    [InlineData("en-US", "en")]
    [InlineData("ru-RU", "ru-RU")]
    public void Boot_sets_language_and_ads_and_loads_the_menu(string culture, string language)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // AD and Banner are seeded as 1, and after boot their sum must read 0.
        Start("Preloader", ("AD", 1), ("Banner", 1));
        Do("wait 0.1");
        Assert.NotNull(GameObject.Find("NewMainMenu"));
        Assert.Equal(language, LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
        Assert.Equal(0, PlayerPrefs.GetInt("AD") + PlayerPrefs.GetInt("Banner"));
        Assert.Contains("PlayGamesPlatform.Activate", output.ToString());
    }

    [Fact]
    public void Localised_text_follows_the_language()
    {
        Start("MainMenu_2");
        LanguageManager.Instance.ChangeLanguage("ru-RU");
        Assert.Equal("Стик Арена", TextOf("Title"));
        LanguageManager.Instance.ChangeLanguage("en");
        Assert.Equal("Stick Arena", TextOf("Title"));
    }

    [Fact]
    public void Main_menu_fades_in_shows_totals_and_moves_to_the_garderobe()
    {
        // The seeded totals must appear as menu text before any time passes.
        Start("MainMenu_2", ("Rounds", 4), ("Kills", 7));
        Assert.Equal("4", TextOf("Rounds"));
        Assert.Equal("7", TextOf("Kills"));
        Do("wait 1.5");
        Assert.Equal(0, Get<CanvasGroup>("MenuUI").alpha);
        Do("wait 1.5", "click Garderobe", "wait 2");
        // With precision 0, xUnit rounds both values to whole numbers, so a camera at 19.6 would
        // still count as 20.
        Assert.Equal(20, GameObject.Find("MainCamera").transform.position.x, 0);
        Do("click Back", "wait 2");
        Assert.Equal(0, GameObject.Find("MainCamera").transform.position.x, 0);
        Assert.Equal(1, Get<CanvasGroup>("MenuUI").alpha);
    }

    [Fact]
    public void A_round_counts_down_then_runs_the_clock_for_30_seconds()
    {
        Start("MainMenu_2");
        // Timer reads "3" at 1.1 s after Play. At 2.1 s the clock shows "0:28" and the game UI is
        // up.
        Do("wait 3", "click Play", "wait 1.1");
        Assert.Equal("3", TextOf("Timer"));
        Assert.True(Active("Level1"));
        Do("wait 1");
        Assert.Equal("0:28", TextOf("Clock"));
        Assert.True(Active("GameUI"));
        // The state must still be InGame at 30.9 s after Play and EndLevel by 31.1 s, so the round
        // ends between those two points.
        Do("wait 28.8");
        Assert.Equal(GameController.GameState.InGame, Game.currentState);
        Do("wait 0.2");
        Assert.Equal(GameController.GameState.EndLevel, Game.currentState);
    }

    [Fact]
    public void Round_end_names_the_winner_saves_rounds_and_shows_the_end_panel()
    {
        // The seeded 9 becomes 10 after one round. The console must show the ten-round achievement
        // and a kill score of 0.
        Start("MainMenu_2", ("Rounds", 9));
        PlayRound();
        Assert.Equal("Player", TextOf("WinText"));
        Assert.Equal(10, PlayerPrefs.GetInt("Rounds"));
        Assert.Contains("ACHIEVEMENT_ROUNDS_10_ID", output.ToString());
        Assert.Contains("ReportScore LEADERBOARD_KILLS_ID 0", output.ToString());
        Assert.True(Active("GameEndUI"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Winner_is_the_last_alive_when_the_player_dies()
    {
        Start("MainMenu_2");
        // Bot2 takes one head hit and the player takes two. Bot3 is expected to be named the
        // winner.
        Do("wait 3", "click Play", "wait 3", "collide Weapon1 Bot2.head", "collide Weapon1 Player.head", "collide Weapon1 Player.head");
        Do("wait 30");
        Assert.Equal("Bot3", TextOf("WinText"));
    }

    [Fact]
    public void Interstitial_shows_every_second_round()
    {
        Start("MainMenu_2");
        PlayRound();
        // After the first round there is no interstitial; it appears only once the second round
        // has ended.
        Assert.DoesNotContain("ShowInterstitial", output.ToString());
        Do("click Next", "wait 36");
        Assert.Contains("ShowInterstitial", output.ToString());
    }

    [Fact]
    public void Game_end_panel_shows_score_and_goes_on_or_back_to_the_menu()
    {
        Start("MainMenu_2");
        PlayRound();
        Assert.Equal("0:30", TextOf("EndTime"));
        Assert.Equal("1", TextOf("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        // With one round played, only the x2 button is active.
        Assert.True(Active("x2") && !Active("x3") && !Active("x4"));
        // Without a watched reward, x2 leaves both the score and Money at 1.
        Do("click x2");
        Assert.Equal("1", TextOf("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        Do("click Next", "wait 2");
        Assert.True(Active("Level2"));
        Assert.Equal(GameController.GameState.InGame, Game.currentState);
        Do("wait 35", "click Menu", "wait 4.5");
        Assert.False(Active("Level1") || Active("Level2"));
        // Two rounds have been played by now, so the menu shows "2".
        Assert.Equal("2", TextOf("Rounds"));
        Assert.Equal(1, Get<CanvasGroup>("MenuUI").alpha);
    }

    [Fact]
    public void Watched_rewards_multiply_the_score_by_2_4_6_and_wrap()
    {
        Start("MainMenu_2");
        PlayRound();
        // With the flag set, x2 and two direct MultMoney calls raise the score to 2, 4, then 6.
        // After that, Money reads 10 and the key "MutlMoney" reads 0.
        AdsMaster.rewardWatched = true;
        Do("click x2");
        Assert.Equal("2", TextOf("Score"));
        Game.gameEndUI.MultMoney();
        Assert.Equal("4", TextOf("Score"));
        Game.gameEndUI.MultMoney();
        Assert.Equal("6", TextOf("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("MutlMoney"));
    }

    [Fact]
    public void Pause_stops_time_and_resume_goes_on()
    {
        Start("MainMenu_2");
        Do("wait 3", "click Play", "wait 3", "click Pause");
        // Reads gameTime once the pause is in place. It must stay the same through 2 s of paused
        // waiting and then grow by 2 (to two decimals) after Resume.
        float gameTime = Game.gameTime;
        Do("wait 2");
        Assert.True(Active("PausePanel"));
        Assert.Equal(gameTime, Game.gameTime);
        Do("click Resume", "wait 2");
        Assert.False(Active("PausePanel"));
        Assert.Equal(gameTime + 2, Game.gameTime, 2);
    }

    [Fact]
    public void Garderobe_stops_at_the_ends_saves_and_dresses_the_player()
    {
        Start("MainMenu_2");
        // Three NextMask clicks must stop at Mask2 and go no further. PrevBody at the first body
        // stays at body0, and NextPants moves to pants1.
        Do("click NextMask", "click NextMask", "click NextMask", "click PrevBody", "click NextPants");
        Assert.True(Active("Mask2") && Active("Player.mask2") && !Active("Player.mask0"));
        Assert.True(Active("Player.body0") && Active("Player.pants1"));
        // Reloads the scene without Start, so PlayerPrefs are kept, and the saved choices must
        // dress the player again.
        Engine.Load("MainMenu_2");
        Assert.True(Active("Mask2") && Active("Player.mask2"));
        Do("click Random");
        // Random must store a pants index from 0 to 2 and show the matching pants.
        Assert.InRange(PlayerPrefs.GetInt("G_Pant"), 0, 2);
        Assert.True(Active("Player.pants" + PlayerPrefs.GetInt("G_Pant")));
    }

    [Fact]
    public void Player_walks_by_the_stick_and_jumps_once_per_delay()
    {
        Start("MainMenu_2");
        // A drag of 3 along x must give a joystick x of exactly 1. Releasing the stick must bring
        // the direction back to zero.
        Do("wait 3", "click Play", "wait 2", "drag Stick 3 0");
        Assert.Equal(1, Game.androidJoystick.direction.x);
        Do("wait 0.5", "up Stick");
        Assert.True(GameObject.Find("Player").transform.position.x > 1);
        Assert.Equal(Vector2.zero, Game.androidJoystick.direction);
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        float before = body.velocity.y;
        // Two jumps in a row must add only about 10 (to one decimal) to vertical velocity, so the
        // second press within the delay does nothing.
        Do("down Jump", "down Jump");
        Assert.Equal(10, body.velocity.y - before, 1);
    }

    [Fact]
    public void Push_waits_for_a_full_fill_then_pushes_the_others_and_shakes_the_camera()
    {
        Start("MainMenu_2");
        Do("wait 3", "click Play", "wait 2");
        // The push fill starts full.
        Assert.Equal(1, Get<Image>("PushFill").fillAmount);
        Vector3 camera = GameObject.Find("MainCamera").transform.position;
        Vector3 away = GameObject.Find("Bot1").transform.position - GameObject.Find("Player").transform.position;
        Rigidbody2D bot = Get<Rigidbody2D>("Bot1");
        Vector2 velocity = bot.velocity;
        Do("down Push");
        // The change in Bot1's velocity must point along the player-to-bot line, within 0.01 after
        // normalising.
        Assert.True(Vector3.Distance(((Vector3)(bot.velocity - velocity)).normalized, away.normalized) < 0.01f);
        Do("wait 0.04");
        Assert.NotEqual(camera, GameObject.Find("MainCamera").transform.position);
        Do("wait 1");
        velocity = bot.velocity;
        // A second push 1.04 s after the first must leave the bot's velocity unchanged, and the
        // fill must read 0.52 to two decimals.
        Do("down Push");
        Assert.Equal(velocity, bot.velocity);
        Assert.Equal(0.52f, Get<Image>("PushFill").fillAmount, 2);
    }

    [Fact]
    public void Bots_pick_targets_give_up_weapon_search_and_aim_a_held_weapon()
    {
        Start("MainMenu_2");
        Do("wait 3", "click Play", "wait 2", "collide Weapon1 Bot1.head", "collide Weapon2 Bot2.head");
        CharacterWeapons bot = Get<CharacterWeapons>("Bot1");
        // Clearing the target makes the bot choose again. Within 0.02 s it must hold a target
        // whose name ends in ".head".
        bot.target = null;
        Do("wait 0.02");
        Assert.EndsWith(".head", bot.target.name);
        Rigidbody2D hand = Get<Rigidbody2D>("Bot1.rightHandUpper");
        Vector3 toTarget = (bot.target.position - hand.transform.position).normalized;
        Vector2 velocity = hand.velocity;
        Do("wait 0.02");
        // Divides the hand's new velocity by 0.9 and subtracts the old one. The resulting
        // direction must match the direction to the target within 0.01.
        Assert.True(Vector3.Distance(toTarget, ((Vector3)(hand.velocity / 0.9f - velocity)).normalized) < 0.01f);
        CharacterWeapons searcher = Get<CharacterWeapons>("Bot3");
        searcher.findWeapon = true;
        searcher.target = GameObject.Find("Weapon2").transform;
        // After 3.1 s with a weapon as its target, the searcher must have turned findWeapon off.
        Do("wait 3.1");
        Assert.False(searcher.findWeapon);
    }

    [Fact]
    public void A_bot_whose_target_died_takes_another()
    {
        Start("MainMenu_2");
        Do("wait 3", "click Play", "wait 2", "collide Weapon1 Bot1.head");
        CharacterWeapons bot = Get<CharacterWeapons>("Bot1");
        bot.target = null;
        Do("wait 0.1");
        CharacterParams target = bot.targetParams;
        // Marking the current target dead must make the bot switch within 0.1 s to a different
        // target that is alive.
        target.isDeath = true;
        Do("wait 0.1");
        Assert.NotEqual(target, bot.targetParams);
        Assert.False(bot.targetParams.isDeath);
    }

    [Fact]
    public void Weapons_are_picked_up_hit_and_kill_and_three_deaths_end_the_round()
    {
        Start("MainMenu_2");
        // Touching the lower right hand must reparent the weapon to Player.rightHand. One head hit
        // must leave Bot1 at 50 health.
        Do("wait 3", "click Play", "wait 2", "collide Weapon1 Player.rightHandLower", "collide Weapon1 Bot1.head");
        Get<CharacterWeapons>("Player").useAimJoystick = true;
        Assert.Equal(GameObject.Find("Player.rightHand").transform, GameObject.Find("Weapon1").transform.parent);
        Assert.Equal(50, Get<CharacterParams>("Bot1").health);
        Assert.False(Get<CharacterWeapons>("Bot1").usedWeapon);
        // A hit on the upper spine followed by a head hit kills Bot1 and credits one kill to the
        // player.
        Do("collide Weapon1 Bot1.spineUpper", "collide Weapon1 Bot1.head");
        Assert.True(Get<CharacterParams>("Bot1").isDeath);
        Assert.Equal(1, Get<Nickname>("Player").kills);
        // Two head hits each on Bot2 and Bot3 kill them. With three kills, the end score reads
        // "4", where a round with no kills scored "1".
        Do("collide Weapon1 Bot2.head", "collide Weapon1 Bot2.head", "collide Weapon1 Bot3.head", "collide Weapon1 Bot3.head", "wait 3");
        Assert.Equal("4", TextOf("Score"));
        Assert.Equal(3, PlayerPrefs.GetInt("Kills"));
        Assert.DoesNotContain("NullReferenceException", output.ToString());
    }

    [Theory]
    [InlineData("Bot1")]
    [InlineData("Bot3")]
    public void A_last_bot_with_or_without_a_weapon_finds_no_target_and_throws_nothing(string survivor)
    {
        Start("MainMenu_2");
        // The player holds Weapon1 and Bot1 holds Weapon2. Every bot except the survivor gets two
        // head hits, then the player gets two from Weapon2.
        Do("wait 3", "click Play", "wait 2", "collide Weapon1 Player.rightHandLower", "collide Weapon2 Bot1.rightHandLower");
        foreach (string bot in new[] { "Bot1", "Bot2", "Bot3" }.Where(bot => bot != survivor))
        {
            Do("collide Weapon1 " + bot + ".head", "collide Weapon1 " + bot + ".head");
        }
        Do("collide Weapon2 Player.head", "collide Weapon2 Player.head");
        // Clearing the survivor's target makes it search again with nobody left. No
        // NullReferenceException may appear during the next second.
        Get<CharacterWeapons>(survivor).target = null;
        Do("wait 1");
        Assert.DoesNotContain("NullReferenceException", output.ToString());
    }

    [Fact]
    public void Old_menu_shows_totals_saves_the_nickname_switches_panels_and_loads_the_arena()
    {
        // The old menu must show the seeded Money and Rounds as its coin and round totals.
        Start("MainMenu", ("Money", 5), ("Rounds", 3));
        Assert.Equal("5", TextOf("Coins"));
        Assert.Equal("3", TextOf("Rounds"));
        Do("type Nickname Hero", "click Exit", "click Settings", "wait 1.1");
        Assert.True(Active("ExitPanel") && !Active("MainPanel"));
        // Exit and then Settings must leave the exit panel shown and the main panel's animator in
        // "Hide".
        Assert.Equal("Hide", Get<Animator>("MainPanel").state);
        Do("click No", "wait 1.1", "click Settings", "wait 1.1");
        Assert.True(Active("MainPanel"));
        Do("click Garderobe", "wait 1.1");
        Assert.Equal(1, Get<CanvasGroup>("GarderobePanel").alpha);
        Do("click CloseGarderobe", "wait 1.1", "click Arena");
        Assert.Equal(0, Get<CanvasGroup>("GarderobePanel").alpha);
        Do("wait 0.1");
        Assert.Equal("Show", Get<Animator>("Loading").state);
        Do("wait 1.2");
        // The nickname typed in the old menu must reach the arena player's Nickname.
        Assert.Equal("Hero", Get<Nickname>("Player").nickName);
    }

    [Fact]
    public void Exit_yes_quits()
    {
        Start("MainMenu");
        Do("click Exit", "wait 1.1", "click Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Levels_unlock_by_the_saved_counts_and_load_the_game_level()
    {
        // With OpenedLevels at 1, Level2 and Halloween1 are interactable, but Level3 and
        // Halloween2 are not.
        Start("MainMenu", ("OpenedLevels", 1));
        Assert.True(Get<Button>("Level2").interactable && Get<Button>("Halloween1").interactable);
        Assert.False(Get<Button>("Level3").interactable || Get<Button>("Halloween2").interactable);
        Do("click Level2", "wait 0.02");
        Assert.NotNull(GameObject.Find("GameController"));
    }

    [Fact]
    public void Screenshots_are_png_files_of_the_right_size()
    {
        Start("MainMenu_2");
        // Deletes earlier Test*.png files so that Single finds exactly the one the G key writes.
        Array.ForEach(Directory.GetFiles(".", "Test*.png"), File.Delete);
        Do("key G");
        Assert.Equal(2560, PngWidth(Directory.GetFiles(".", "Test*.png").Single()));
        ScreenShoot.SaveScreenshotToFile("shot.png");
        Assert.Equal(640, PngWidth("shot.png"));
        Assert.Equal(640, ScreenShoot.TakeScreenShot().width);
    }

    /// <summary>
    /// Reads bytes 16 to 19 of a PNG file, where the IHDR chunk stores the width big-endian after
    /// the 8-byte signature, the chunk length and "IHDR". For example, bytes 00 00 0A 00 give
    /// 0*256³ + 10*256 + 0 = 2560.
    /// </summary>
    static int PngWidth(string file) => File.ReadAllBytes(file).Skip(16).Take(4).Aggregate(0, (width, b) => width * 256 + b);

    [Fact]
    public void Effects_animate_the_arena()
    {
        Start("MainMenu_2");
        Assert.Equal("Hide", Get<Animator>("Logo").state);
        Color color = Get<SpriteRenderer>("Rainbow").color;
        // Gives the camera one 90-degree z target. After 1.1 s its angle must lie strictly inside
        // 1 to 89, that is, part way through the turn.
        Get<CameraRotator>("MainCamera").rotationAngles = new[] { new Vector3(0, 0, 90) };
        Do("wait 1.1");
        Assert.Equal("Show", Get<Animator>("Logo").state);
        Assert.NotEqual(color, Get<SpriteRenderer>("Rainbow").color);
        Assert.InRange(GameObject.Find("MainCamera").transform.eulerAngles.z, 1, 89);
        float angle = GameObject.Find("Spinner").transform.eulerAngles.z;
        Assert.True(angle > 0);
        // With time scale 0, the spinner's angle must not change during a 1 s wait.
        Time.timeScale = 0;
        Do("wait 1");
        Assert.Equal(angle, GameObject.Find("Spinner").transform.eulerAngles.z);
    }

    [Fact]
    public void Sprite_outline_is_on_while_enabled_and_off_when_disabled()
    {
        Start("MainMenu_2");
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        Get<SpriteRenderer>("Weapon1").GetPropertyBlock(block);
        // The outline property reads 1 while the component is enabled and 0 once it is disabled.
        Assert.Equal(1, block.GetFloat("_Outline"));
        Get<SpriteOutline>("Weapon1").enabled = false;
        Get<SpriteRenderer>("Weapon1").GetPropertyBlock(block);
        Assert.Equal(0, block.GetFloat("_Outline"));
    }

    [Fact]
    public void Blur_sprite_follows_the_blur_setting()
    {
        Start("MainMenu_2");
        Assert.Equal("UI/Blur", Get<Image>("Background").material.shader.name);
        // The shader changes only when updateSettings is invoked. Setting blur back to true
        // without invoking it leaves Sprites/Default in place.
        GameSettings.Instance.blur = false;
        GameSettings.Instance.updateSettings.Invoke();
        GameSettings.Instance.blur = true;
        Assert.Equal("Sprites/Default", Get<Image>("Background").material.shader.name);
    }

    /// <summary>
    /// Counts OnCollisionEnter2D calls so the test can tell which collisions the physics lets
    /// through.
    /// </summary>
    class Contacts : MonoBehaviour
    {
        public int count;
        void OnCollisionEnter2D(Collision2D collision) => count++;
    }

    [Fact]
    public void Parts_get_rounded_ends_and_ignore_their_own_character()
    {
        Start("MainMenu_2");
        Transform head = GameObject.Find("Player.head").transform;
        GameObject end = head.GetChild(0).gameObject;
        // The head must have two children, and the first must be a white sprite.
        Assert.Equal(2, head.childCount);
        Assert.Equal(Color.white, end.GetComponent<SpriteRenderer>().color);
        Contacts contacts = head.gameObject.AddComponent<Contacts>();
        // Collisions with the head's own end and with the same character's spine must not
        // register. A collision with another character's head registers once.
        Engine.Collide(head.gameObject, end);
        Engine.Collide(head.gameObject, GameObject.Find("Player.spineUpper"));
        Assert.Equal(0, contacts.count);
        Engine.Collide(head.gameObject, GameObject.Find("Bot1.head"));
        Assert.Equal(1, contacts.count);
    }

    [Fact]
    public void Character_pose_eases_back_on_reset_and_reports_its_transforms()
    {
        Start("MainMenu_2");
        CharacterParts parts = Get<CharacterParts>("Player");
        parts.head.transform.localPosition = new Vector3(3, 2, 0);
        // GetTransforms' third entry must report the head's x of 3 straight after it is moved.
        Assert.Equal(3, parts.GetTransforms()[2].x, 2);
        // After Reset, the head must ease back to x 0 (to one decimal) within 2 s.
        parts.Reset();
        Do("wait 2");
        Assert.Equal(0, parts.head.transform.localPosition.x, 1);
    }

    [Fact]
    public void Explosion_forces_push_away_and_the_second_also_up()
    {
        // A bare body outside any scene. A blast centred at x -1 must push it toward +x with no
        // vertical change, and the fourth argument of 1 must also push it up.
        Rigidbody2D body = new GameObject().AddComponent<Rigidbody2D>();
        body.AddExplosionForce(100, new Vector3(-1, 0, 0), 10);
        Assert.True(body.velocity.x > 0 && body.velocity.y == 0);
        body.velocity = Vector2.zero;
        body.AddExplosionForce(100, new Vector3(-1, 0, 0), 10, 1);
        Assert.True(body.velocity.x > 0 && body.velocity.y > 0);
    }
}
