namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// The base of every result type a ResultCallback can receive.
    /// </summary>
    public interface Result
    {
        /*
         * Returns the status from performing the action.
         *
         * @return The status of performing the action.
         */
        Status getStatus();
    }
}
