namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The numeric plugin version.  This is incremented with every release.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The string representation of the plugin version.  This is displayed to the user. 
        /// </summary>
        public const string VersionString = "0.9.02";

        /// The minimum Google Play services version that this PluginVersion works with.
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
