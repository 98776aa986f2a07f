namespace Com.Google.Android.Gms.Common.Api
{
    /*
     * A result callback definition
     *
     * @param <R> The type of the result provided to the callback
     */
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Receives the finished result; R is limited to Result types.
        /// </summary>
        void onResult(R arg_Result_1);
    }
}
