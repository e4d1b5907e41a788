using System;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines information used by the shell to initialize an instance of <see cref="DocumentEditControl"/>.
    /// Use this class for associating <see cref="VIPanelControl"/> to a document.
    /// </summary>
    internal class VIPanelDocumentEditControlInfo : PanelDocumentEditControlInfo<VIPanelDocumentEditControlViewModel, VIPanelControl>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VIPanelDocumentEditControlInfo"/> class.
        /// </summary>
        /// <param name="uniqueId">
        /// The unique id for the <see cref="DocumentEditControl"/>.
        /// </param>
        /// <param name="document">
        /// The associated <see cref="Document"/>.
        /// </param>
        /// <param name="rootElement">
        /// The root <see cref="Element"/> for the control.
        /// </param>
        /// <param name="determineRootElement">
        /// A <see cref="Func{TResult}"/> that can be used to determine the root element for the control lazily at runtime.
        /// </param>
        /// <param name="name">
        /// The name of the control which is used in the tab strip.
        /// </param>
        /// <param name="paletteIdentifier">
        /// The palette identifier.
        /// </param>
        /// <param name="largeImagePath">
        /// The 32x32 image path.
        /// </param>
        /// <param name="mediumImagePath">
        /// The 24x24 image path.
        /// </param>
        /// <param name="smallImagePath">
        /// The 16x16 image path.
        /// </param>
        public VIPanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath)
        : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VIPanelDocumentEditControlInfo"/> class with the path of its palette icon.
        /// </summary>
        public VIPanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath, string paletteIconPath)
        : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath, paletteIconPath)
        {
        }
    }
}
