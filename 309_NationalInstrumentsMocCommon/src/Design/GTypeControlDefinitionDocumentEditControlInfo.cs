using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Information about an instance of a ControlDefinitionDocumentEditControl that is stored in a document.
    /// </summary>
    public class GTypeControlDefinitionDocumentEditControlInfo : VisualDefinitionDocumentEditControlInfo<GTypeControlDefinitionDocumentEditControlViewModel, GTypeControlDefinitionDocumentEditControl>
    {
        /// <summary>
        /// Initializes a new instance of the ControlDefinitionEditControlInfo class
        /// </summary>
        /// <param name="document">The document that this EditorInfo is associated with.</param>
        /// <param name="name">The display name associated with this edit control.</param>
        /// <param name="largeImagePath">Path to the large image (32x32) icon</param>
        /// <param name="mediumImagePath">Path to the large medium (16x16) icon</param>
        /// <param name="smallImagePath">Path to the large small (12x12) icon</param>
        public GTypeControlDefinitionDocumentEditControlInfo(VisualDefinitionDocument document, string name, string largeImagePath, string mediumImagePath, string smallImagePath)
            : base(GTypeControlDefinitionDocumentEditControl.UniqueId, document, name, largeImagePath, mediumImagePath, smallImagePath)
        {
        }
    }
    /// <summary>
    /// View model for a ControlDefinitionEditControl.
    /// </summary>
    public class GTypeControlDefinitionDocumentEditControlViewModel : VisualDefinitionDocumentEditControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the GTypeControlDefinitionDocumentEditControlViewModel class
        /// </summary>
        public GTypeControlDefinitionDocumentEditControlViewModel()
            : base()
        {
        }
    }
}
