/*
 * Startup scene step. It keeps the localization manager across scene loads and picks "ru-RU" for a
 * Russian system language and "en" for all others. It resets the AD and Banner prefs to 0 and then
 * loads "MainMenu_2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class Preloader : MonoBehaviour
{
    void Start()
    {
        // Must run before the scene load so the language manager survives it.
        LanguageManager.SetDontDestroyOnLoad();
        switch (LanguageManager.Instance.GetSystemLanguageEnglishName()) {
            case "Russian":
                LanguageManager.Instance.ChangeLanguage("ru-RU");
                break;
            case "English":
                LanguageManager.Instance.ChangeLanguage("en");
                break;
            default:
                LanguageManager.Instance.ChangeLanguage("en");
                break;
        }
        PlayerPrefs.SetInt("AD", 0);
        PlayerPrefs.SetInt("Banner", 0);
        SceneManager.LoadScene("MainMenu_2");
    }
}
