namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Resolves app parameters and checks paths on behalf of a particular way of launching the app.
    /// </summary>
    public interface ILaunchStrategy
    {
        /// <summary>
        /// Returns the value of the app parameter with the given <c>name</c>.
        /// </summary>
        string LookupAppParameter(string appID, string name);

        /// <summary>
        /// Determines whether the specified path is acceptable.
        /// </summary>
        bool IsValidPath(string path);
    }
}
