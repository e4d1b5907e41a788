// Written new (declared in no part): the message texts of the shared resource collection errors (dictionary "SharedResourceCollectionErrors", the keys of
// SharedResourceCollectionErrorMessage), which SharedResourceCollectionErrorMessageProvider serves.
namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// The texts of SharedResourceCollectionErrors (resources "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollectionErrors").
    /// </summary>
    internal static class SharedResourceCollectionErrors
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>Gets the resource manager of the texts.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager(
                "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollectionErrors", typeof(SharedResourceCollectionErrors).Assembly));

        /// <summary>Gets or sets the culture the texts are read in.</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }
}
