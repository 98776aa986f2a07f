using Com.Google.Android.Gms.Common.Api;
namespace Com.Google.Android.Gms.Games.Stats
{
    /*
     * An interface for
     * retrieving user statistics.
     */
    public interface Stats
    {
        /*
         * Retrieve a user's stats.
         *
         * @param  forceReload  If true, this call will clear any locally cached
         *  data and attempt to fetch the latest data.
         * @return The requested  result
         */
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats (GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
