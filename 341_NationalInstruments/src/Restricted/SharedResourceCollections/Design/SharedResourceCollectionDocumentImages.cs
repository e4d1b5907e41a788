using System.ComponentModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// This owns the names of the images used in a shared resource collection document.
    /// </summary>
    internal static class SharedResourceCollectionDocumentImages
    {
        /// <summary>
        /// A small icon to render shared resource collection documents
        /// </summary>
        public const string Small = PathPrefix.Value + @"/ResourceDocument_16x16.xml";

        /// <summary>
        /// A large icon to render shared resource collection documents
        /// </summary>
        public const string Large = PathPrefix.Value + @"/ResourceDocument_32x32.xml";

        /// <summary>
        /// An icon to render shared resource collection documents in the palette.
        /// </summary>
        public const string Palette = PathPrefix.Value + @"/ResourceDocument_40x40.xml";

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            /// <summary>
            /// Document icon paths are relative, built by joining this prefix with a file name.
            /// </summary>
            public const string Value = "SharedResourceCollections/Design/Images/Document";
        }
    }
}
