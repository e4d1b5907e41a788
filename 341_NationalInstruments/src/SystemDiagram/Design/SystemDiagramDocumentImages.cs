/*
 * Keeps the system diagram document's image paths as constants, all relative to one folder; that
 * folder is also exposed as a prefix in a nested class hidden from editor browsing.
 */
using System.ComponentModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Image paths used by the system diagram document.
    /// </summary>
    internal static class SystemDiagramDocumentImages
    {
        public const string Placeholder = "SystemDiagram/Design/Images/Document/placeholder.png";
        public const string SystemDiagramSmall = "SystemDiagram/Design/Images/Document/ShowSystemDiagram_16x16.png";
        public const string SystemDiagramLarge = "SystemDiagram/Design/Images/Document/ShowSystemDiagram_32x32.png";
        /// <summary>
        /// Unlike the .png entries above, this and the next two paths point to .xml image files.
        /// </summary>
        public const string LiveSystemSmall = "SystemDiagram/Design/Images/Document/LiveSystem_16x16.xml";
        public const string LiveSystemLarge = "SystemDiagram/Design/Images/Document/LiveSystem_32x32.xml";
        public const string SystemDiagramPaletteIcon = "SystemDiagram/Design/Images/Document/SystemDesigner.xml";

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            /// <summary>
            /// Equals the folder each path above starts with, written without a trailing slash.
            /// </summary>
            public const string Prefix = "SystemDiagram/Design/Images/Document";
        }
    }
}
