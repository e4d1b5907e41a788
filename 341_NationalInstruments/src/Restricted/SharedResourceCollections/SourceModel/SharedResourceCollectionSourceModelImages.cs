using System.ComponentModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Owns constants relating to the locations of XML image resources
    /// within the SharedResourceCollection component.
    /// </summary>
    internal static class SharedResourceCollectionSourceModelImages
    {
        /// <summary>
        /// A resource path for image used when a target has no resource of the given type available. Usually displayed as an "Empty slot".
        /// </summary>
        public const string TargetCardUnknownResourcePath = PathPrefix.Value + @"/TargetCardUnknownResource_96.xml";

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            /// <summary>
            /// This is the prefix for the unknown-resource path above; changing it moves that path
            /// too.
            /// </summary>
            public const string Value = "SharedResourceCollections/SourceModel/Images";
        }
    }
}
