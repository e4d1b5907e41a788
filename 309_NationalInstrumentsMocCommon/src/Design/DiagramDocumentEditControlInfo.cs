namespace NationalInstruments.MocCommon.Design
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.Core;
    using Shell;

    /// <summary>
    /// View model for the diagramming experience.
    /// </summary>
    /// <typeparam name="TViewModel">The type of viewmodel used for MVVM design</typeparam>
    /// <typeparam name="T">The type of diagram document edit control this is responsible for creating new instances of.</typeparam>
    public class DiagramDocumentEditControlInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>, IDiagramEditorInfo
        where TViewModel : DocumentEditControlViewModel, new()
        where T : DiagramDocumentEditControl, new()
    {
        /// <summary>
        /// Initializes a new instance of the DiagramDocumentEditControlInfo class
        /// </summary>
        /// <param name="uniqueId">The unique ID of this edit control info</param>
        /// <param name="document">The document associated with this editor info</param>
        /// <param name="rootElement">The root element for this control info.</param>
        /// <param name="determineRootElement">A function that returns the root element for this control info.</param>
        /// <param name="name">The name of the control to show in the catalog</param>
        /// <param name="paletteIdentifier">The catalog identifier for the palette that this info defines</param>
        /// <param name="largeImagePath">The packed path to the large image for this DocumentTemplate</param>
        /// <param name="mediumImagePath">The packed path to the medium image for this DocumentTemplate</param>
        /// <param name="smallImagePath">The packed path to the small image for this DocumentTemplate</param>
        public DiagramDocumentEditControlInfo(string uniqueId, Document document, NationalInstruments.SourceModel.Element rootElement, Func<NationalInstruments.SourceModel.Element> determineRootElement, string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath)
            : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DiagramDocumentEditControlInfo class
        /// </summary>
        /// <param name="uniqueId">The unique ID of this edit control info</param>
        /// <param name="document">The document associated with this editor info</param>
        /// <param name="rootElement">The root element for this control info.</param>
        /// <param name="determineRootElement">A function that returns the root element for this control info.</param>
        /// <param name="name">The name of the control to show in the catalog</param>
        /// <param name="paletteIdentifier">The catalog identifier for the palette that this info defines</param>
        /// <param name="largeImagePath">The packed path to the large image for this DocumentTemplate</param>
        /// <param name="mediumImagePath">The packed path to the medium image for this DocumentTemplate</param>
        /// <param name="smallImagePath">The packed path to the small image for this DocumentTemplate</param>
        /// <param name="paletteIconPath">The packed path to the palette icon for this DocumentTemplate</param>
        public DiagramDocumentEditControlInfo(string uniqueId, Document document, NationalInstruments.SourceModel.Element rootElement, Func<NationalInstruments.SourceModel.Element> determineRootElement, string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath, string paletteIconPath)
            : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath)
        {
            // The other constructor leaves PaletteIconPath at its base default.
            this.PaletteIconPath = paletteIconPath;
        }

        /// <summary>
        /// Gets the keywords used to determine the method to bind to when multiple methods exist.
        /// The order of yields represents priority in descending order.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                // The most specific editor type comes first, then the shared diagram identifier,
                // then the generic DocumentEditControl as the last fallback.
                yield return EditorType.FullName;
                yield return DiagramDocumentEditControl.DiagramDocumentEditControlIdentifier;
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
