/*
 * Holds the resource paths of the document icon in three sizes, 16, 32 and 40 pixels, as
 * compile-time constants, plus the folder prefix they all sit under.
 */
using System.ComponentModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    #region Document Images

    internal static class SharedResourceCollectionDocumentImages
    {
        public const string Small = @"SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml";
        public const string Large = @"SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml";
        public const string Palette = @"SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml";

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            // Do not change this value without updating the other localized resources.
            public const string Value = @"SharedResourceCollections/Design/Images/Document";
        }
    }
    #endregion

    /// <summary>
    /// A three-level status for a document, running from Good to Error.
    /// </summary>
    internal enum SharedResourceCollectionDocumentStatus
    {
        Good,
        Warning,
        Error
    }
}
