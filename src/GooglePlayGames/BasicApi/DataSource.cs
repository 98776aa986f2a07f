namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source for loading of data (either cache or network or both).
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Load data from cache or network, if available.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Load data from the network only.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
