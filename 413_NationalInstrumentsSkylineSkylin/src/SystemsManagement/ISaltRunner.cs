namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Class for wrapping operations related to the SMS caller.
    /// </summary>
    public interface ISaltRunner
    {
        /// <summary>
        /// Makes a request to the specified runner containing the function to call, arguments, and the assets to target.
        /// </summary>
        /// <param name="request">Request to be made to SMS runner.</param>
        /// <returns>Returns the flat map of results returned by the runner.</returns>
        SaltRunnerResponse Run(SaltRunnerRequest request);
    }
}
