namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// Class that holds the license information for the AppBuilderRequestFeatures License.
    /// </summary>
    public static class AppBuilderRequestFeaturesLicenseInfo
    {
        /// <summary>
        /// The license identification string of the AppBuilder RequestFeatures license
        /// </summary>
        public const string AppBuilderRequestFeaturesLicenseId = "{6453DFEC-63C8-43CF-96FB-4ABBE1AE8822}";
    }
}
