namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// Early Access Request Features license
    /// </summary>
    public static class EarlyAccessRequestFeaturesLicenseInfo
    {
        /// <summary>The license ID for distinguishing this license from other LabVIEW Licenses during Karma.</summary>
        public const string EarlyAccessRequestFeaturesLicenseId = "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}";
    }
}
