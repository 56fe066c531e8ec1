namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version Constants
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version int identifying the plugin.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version string identifying the plugin.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum version of GMS Core required to run this version
        /// of the plugin.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
