namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Where to keep the result of the distribution process: as a folder of files,
    /// in an NI package file, or in a LabVIEW package file.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Two different options, not listed in a single enum instance")]
    public enum DistributionOutputType
    {
        /// <summary>
        /// Distribution engine will create a directory.
        /// </summary>
        Directory,

        /// <summary>
        /// Distribution engine will create a NI Package file.
        /// </summary>
        NiPackage,

        /// <summary>
        /// Distribution engine will create an OPackage file.
        /// </summary>
        OPackage,

        /// <summary>
        /// Distribution engine will create an NI Package installer.
        /// </summary>
        NiPackageInstaller
    }
}
