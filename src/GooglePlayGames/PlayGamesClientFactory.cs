namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    /// <summary>
    /// Creates the appropriate Play Games Client implementation for the platform this app is
    /// running on.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Picks the Play Games client once per call: the editor gets a DummyClient, since only a
        /// device build runs the Android client.
        /// </summary>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
