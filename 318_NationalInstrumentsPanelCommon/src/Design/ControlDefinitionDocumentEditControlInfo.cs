using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Control definition document edit control info class.
    /// </summary>
    public class ControlDefinitionDocumentEditControlInfo : VisualDefinitionDocumentEditControlInfo<ControlDefinitionDocumentEditControlViewModel, ControlDefinitionDocumentEditControl>
    {
        /// <summary>
        /// Initializes a new instance of the ControlDefinitionDocumentEditControlInfo class.
        /// </summary>
        /// <param name="document">Document.</param>
        /// <param name="name">Name.</param>
        /// <param name="largeImagePath">Large image path.</param>
        /// <param name="mediumImagePath">Medium image path.</param>
        /// <param name="smallImagePath">Small image path.</param>
        public ControlDefinitionDocumentEditControlInfo(ControlDefinitionDocument document, string name, string largeImagePath, string mediumImagePath, string smallImagePath)
            : base("NI.PanelCommon.ControlDefinitionDocumentEditor", document, name, largeImagePath, mediumImagePath, smallImagePath)
        {
        }
    }
}
