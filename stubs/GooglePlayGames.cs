// Stand-in for the Google Play Games plug-in, a sign-in service that is not rebuilt here:
// configuring and activating it only writes a Debug line.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static bool DebugLogEnabled
        {
            set => Debug.Log("PlayGamesPlatform.DebugLogEnabled " + value);
        }

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => Debug.Log("PlayGamesPlatform.InitializeInstance");
        public static void Activate() => Debug.Log("PlayGamesPlatform.Activate");
    }
}
