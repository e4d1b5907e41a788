namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The product a distribution is built for.
    /// </summary>
    internal enum DistributionBuildProductTarget
    {
        /// <summary>
        /// Shared is zero, so it is the enum's default value.
        /// </summary>
        Shared = 0,
        LabVIEW = 1,
        LabVIEWTechPreview = 2,
        LabVIEWPdp = 3
    }
}
