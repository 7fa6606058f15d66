// Working replacement for the SmartLocalization asset-store library: the system language's English
// name, the loaded culture and the change-of-language event.
using System.Globalization;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager languageManager);

    public class SmartCultureInfo
    {
        public string languageCode;
    }

    public class LanguageManager
    {
        static LanguageManager instance;
        public static LanguageManager Instance => instance ??= new LanguageManager();
        public static bool HasInstance => instance != null;
        public SmartCultureInfo CurrentlyLoadedCulture = new SmartCultureInfo();
        public event ChangeLanguageEventHandler OnChangeLanguage;

        public static void SetDontDestroyOnLoad() { }

        public string GetSystemLanguageEnglishName()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            return culture.IsNeutralCulture ? culture.EnglishName : culture.Parent.EnglishName;
        }

        public void ChangeLanguage(string languageCode)
        {
            CurrentlyLoadedCulture.languageCode = languageCode;
            OnChangeLanguage?.Invoke(this);
        }
    }
}
