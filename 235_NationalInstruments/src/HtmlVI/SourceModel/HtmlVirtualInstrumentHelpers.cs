using System;
using NationalInstruments.Dfir;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Stores and reads the document type as a named attribute on a VI's DfirRoot.
    /// </summary>
    public static class HtmlVirtualInstrumentHelpers
    {
        /// <summary>
        /// Object describing if a new VI or XCtlVI document was created using web document type
        /// </summary>
        private static readonly AttributeDescriptor _isWebVIAttribute = new AttributeDescriptor(
          "DocumentTypeAttribute",
          true
          );

        /// <summary>
        /// Unset is first, so it is the enum's zero value; IsWebVI treats Unset and Gvi alike, as
        /// not a web VI.
        /// </summary>
        private enum DocumentType
        {
            Unset,
            Gvi,
            Gviweb
        }

        /// <summary>
        /// Palette identifier for the HtmlPanel
        /// </summary>
        public const string PaletteIdentifier = "HtmlPanel";

        /// <summary>
        /// Used by the "New VI Wizard.xml" and "New XControl Wizard.xml"
        /// </summary>
        public const string HtmlVIModelDefinitionType = "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument";

        /// <summary>
        /// Expose a default filename.
        /// </summary>
        public const string HtmlVIDefaultFileName = "Function.gviweb";

        /// <summary>
        /// Clipboard tag for HTML panel.
        /// </summary>
        public static readonly string PanelClipboardDataFormat = Core.DragDrop.NIDataFormatPrefix + PaletteIdentifier;

        /// <summary>
        /// Determines of a VI given its <see cref="DfirRoot"/> is a modern WebVI
        /// </summary>
        /// <param name="root">DfirRoot of VI Document</param>
        /// <returns></returns>
        public static bool IsWebVI(DfirRoot root)
        {
            // Check first so that a query never creates the attribute on roots that lack it.
            if (!root.HasNamedBaseAttributeToken(_isWebVIAttribute))
            {
                return false;
            }
            var docType = root.GetNamedSparseAttributeToken<DocumentType>(_isWebVIAttribute).GetAttribute(root);
            return docType == DocumentType.Gviweb;
        }

        /// <summary>
        /// Sets the DfirRoot as a web vi document so that we can differentiate from the old html vi and legacy vi (vi.lib) document types
        /// </summary>
        /// <param name="root">DfirRoot of VI Document</param>
        internal static void SetWebVIDocumentType(DfirRoot root)
        {
            // GetOrCreate works on roots that never had the attribute and overwrites any earlier
            // value.
            root.GetOrCreateNamedSparseAttributeToken<DocumentType>(_isWebVIAttribute).
                  SetAttribute(root, DocumentType.Gviweb);
        }
    }
}
