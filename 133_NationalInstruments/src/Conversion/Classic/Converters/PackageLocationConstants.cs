namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Constants definining next-gen package contents used during conversion
    /// </summary>
    public static class PackageLocationConstants
    {
        /// <summary>
        /// The base standard library next-gen package prefix
        /// </summary>
        public const string StandardLibraryPackagePrefix = "ref://ni/g/stdlib-src";

        /// <summary>
        /// The standard library version
        /// </summary>
        public const string StandardLibraryPackageVersion = "/1.0.0.0";

        /// <summary>
        /// The Analysis Matrix package URI
        /// </summary>
        public static readonly string AnalysisMatrixPackage = @"ref://NI/Analysis/Advanced-src/1.0.0.0";

        /// <summary>
        /// The Analysis LinearAlegbra package URI
        /// </summary>
        public static readonly string AnalysisLinearAlgebraPackage = @"ref://NI/Analysis/Advanced-src/1.0.0.0";
    }
}
