using Com.Google.Android.Gms.Common.Api;
namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The status comes from the inherited Result.getStatus.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result
    {
        /*
         * Returns a struct holding all the player statistics if the method succeeded, null
         * otherwise.
         */
        PlayerStats getPlayerStats ();
    }
}
