namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    using DynamicProperties;

    /// <summary>
    /// Contains extension methods for the package properties defined in
    /// <see cref="VelleviaPackageDistributionOutputType"/>.
    /// </summary>
    public static class VelleviaPackageDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static bool GetIsStoreProduct(this DistributionOutput distributionOutput)
        {
            // The value is read through the attached property mechanism, so an output that never
            // set it yields the symbol's registered default rather than throwing.
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol"/>
        /// </summary>
        /// <param name="isStoreProduct"></param>
        public static void SetIsStoreProduct(this DistributionOutput distributionOutput, bool isStoreProduct)
        {
            // Stored as an attached property on the output, so the change goes through the same
            // property-changed path as other distribution output settings.
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol, isStoreProduct);
        }

        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static bool GetAddToFeedOnBuild(this DistributionOutput distributionOutput)
        {
            // Read as a bool; the symbol for this property is declared in
            // VelleviaPackageDistributionOutputType, not in this helper class.
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="addToFeedOnBuild"></param>
        public static void SetAddToFeedOnBuild(this DistributionOutput distributionOutput, bool addToFeedOnBuild)
        {
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol, addToFeedOnBuild);
        }

        /// <summary>
        /// Helper method for getting the <see cref="VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static string GetFeedLocation(this DistributionOutput distributionOutput)
        {
            // May return null or empty when no feed location has been set; callers must check
            // before using it as a path.
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="feedLocation"></param>
        public static void SetFeedLocation(this DistributionOutput distributionOutput, string feedLocation)
        {
            // No validation is done here; any string, including null or empty, is stored as given.
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol, feedLocation);
        }
    }
}
