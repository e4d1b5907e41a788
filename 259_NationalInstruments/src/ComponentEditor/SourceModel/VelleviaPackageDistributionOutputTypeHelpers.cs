namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helpers for referencing <see cref="VelleviaPackageDistributionOutputType"/>'s defined property symbols, then getting/setting attached properties from a distribution output.
    /// </summary>
    public static class VelleviaPackageDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Gets the value of the IsStoreProduct property for specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static bool GetIsStoreProduct(this DistributionOutput distributionOutput)
        {
            // Reads through the attached property symbol, so an output that never set it returns
            // IsStoreProductDefaultValue.
            return distributionOutput.GetAttachedPropertyValue<bool>(
                VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol);
        }

        /// <summary>
        /// Sets the value of the IsStoreProduct property for the specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="isStoreProduct"></param>
        public static void SetIsStoreProduct(this DistributionOutput distributionOutput, bool isStoreProduct)
        {
            // Setting goes through the symbol registered as an enlisted distribution output
            // property, so the change raises the attached property changed notification.
            distributionOutput.SetAttachedPropertyValue(
                VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol, isStoreProduct);
        }

        /// <summary>
        /// Gets the value of the AddToFeedOnBuild property for specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static bool GetAddToFeedOnBuild(this DistributionOutput distributionOutput)
        {
            // An output that never set this returns AddToFeedOnBuildDefaultValue.
            return distributionOutput.GetAttachedPropertyValue<bool>(
                VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol);
        }

        /// <summary>
        /// Sets the value of the AddToFeedOnBuild property for the specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="addToFeedOnBuild"></param>
        public static void SetAddToFeedOnBuild(this DistributionOutput distributionOutput, bool addToFeedOnBuild)
        {
            distributionOutput.SetAttachedPropertyValue(
                VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol, addToFeedOnBuild);
        }

        /// <summary>
        /// Gets the value of the FeedLocation property for specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static string GetFeedLocation(this DistributionOutput distributionOutput)
        {
            // May return null, meaning the default feed location applies.
            return distributionOutput.GetAttachedPropertyValue<string>(
                VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol);
        }

        /// <summary>
        /// Sets the value of the FeedLocation property for the specified distribution output.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="feedLocation"></param>
        public static void SetFeedLocation(this DistributionOutput distributionOutput, string feedLocation)
        {
            // Passing null reverts to the default feed location.
            distributionOutput.SetAttachedPropertyValue(
                VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol, feedLocation);
        }
    }
}
