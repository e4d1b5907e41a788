using System;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// class to store information about the document edit control
    /// </summary>
    /// <typeparam name="TViewModel">PanelDocumentEditControlViewModel Type.</typeparam>
    /// <typeparam name="T">PanelDocumentEditControl Type.</typeparam>
    public class PanelDocumentEditControlInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>, IPanelEditorInfo
        where TViewModel : DocumentEditControlViewModel, new()
        where T : DocumentEditControl, new()
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uniqueId">The unique id of the control, typically PanelDocumentEditControl.Identifier</param>
        /// <param name="document">The document the view model is associated to.</param>
        /// <param name="rootElement">The root element of the document.</param>
        /// <param name="determineRootElement">func for determining whether there is a root element.</param>
        /// <param name="name">Full name.</param>
        /// <param name="paletteIdentifier">palette identifier.</param>
        /// <param name="largeImagePath">Path to the large image</param>
        /// <param name="mediumImagePath">Path to the medium image</param>
        /// <param name="smallImagePath">Path to the small image</param>
        public PanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath)
            : base(
                uniqueId,
                document,
                rootElement,
                determineRootElement,
                name,
                paletteIdentifier,
                largeImagePath,
                mediumImagePath,
                smallImagePath)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uniqueId">The unique id of the control, typically PanelDocumentEditControl.Identifier</param>
        /// <param name="document">The document the view model is associated to.</param>
        /// <param name="rootElement">The root element of the document.</param>
        /// <param name="determineRootElement">func for determining whether there is a root element.</param>
        /// <param name="name">Full name.</param>
        /// <param name="paletteIdentifier">palette identifier.</param>
        /// <param name="largeImagePath">Path to the large image</param>
        /// <param name="mediumImagePath">Path to the medium image</param>
        /// <param name="smallImagePath">Path to the small image</param>
        /// <param name="paletteIconPath">Path to the palette icon</param>
        public PanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath, string paletteIconPath)
            : base(
                uniqueId,
                document,
                rootElement,
                determineRootElement,
                name,
                paletteIdentifier,
                largeImagePath,
                mediumImagePath,
                smallImagePath)
        {
            // Only this overload sets PaletteIconPath; the other overload leaves it at its
            // default.
            PaletteIconPath = paletteIconPath;
        }

        /// <summary>
        /// Get the binding keywords necessary for finding command bindings
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // The order runs from most to least derived: the concrete editor type, then this panel
            // control, then the shell base. Command bindings are found by walking this chain,
            // since they cannot inherit from more than one type.
            get
            {
                // We need to chain the keywords for inheritance by the commands.  They don't 
                // support multiple inheritance
                yield return this.EditorType.FullName;
                // This string must match PanelDocumentEditControlIdentifier and the full name of
                // the panel edit control type, or bindings registered against it are not found.
                yield return "NationalInstruments.PanelCommon.Design.PanelDocumentEditControl";
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
