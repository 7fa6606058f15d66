using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
    public class EaseLocalizeText : MonoBehaviour
    {
        private Text textObject;
        [Multiline]
        public string rus = string.Empty;
        [Multiline]
        public string eng = string.Empty;

        // Use this for initialization
        void Start()
        {   textObject = GetComponent<Text>();
            // The text is set once here and again on every language change.
            LanguageManager languageManager = LanguageManager.Instance;
            // Register delegate to be notified when changing language.
            languageManager.OnChangeLanguage += new ChangeLanguageEventHandler(OnChangeLanguage);
            // Set initial language
            OnChangeLanguage(languageManager);
        }

        void OnDestroy()
        {
            // HasInstance is checked so unsubscribing never goes through Instance when no manager
            // exists.
            if (LanguageManager.HasInstance)
            {
                // A new delegate for the same method still unsubscribes, since delegates compare
                // by target and method.
                LanguageManager.Instance.OnChangeLanguage -= new ChangeLanguageEventHandler(OnChangeLanguage);
            }
        }

        // This function is called when language is changed. 
        // Here all localized assets are updated to represent the correct language.
        void OnChangeLanguage(LanguageManager languageManager)
        {
            Debug.Log(LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
            // Only en and ru-RU match, the codes Preloader sets; any other culture shows the
            // English text.
            switch (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode)
            {
                case "en":
                    textObject.text = eng;
                    break;
                case "ru-RU":
                    textObject.text = rus;
                    break;
                default:
                    textObject.text = eng;
                    break;
            }
        }
    }
}
