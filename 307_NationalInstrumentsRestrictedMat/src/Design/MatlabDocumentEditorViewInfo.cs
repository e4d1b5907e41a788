using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// The specific view info that is required for a document editor. It associates the kind of source it can
    /// edit and associates the unique identifier to be used for manipulating this editor.
    /// </summary>
    /// <typeparam name="TViewModel">The specific view model type that supports the given view.</typeparam>
    /// <typeparam name="T">Then UI control type.</typeparam>
    public class MatlabDocumentEditorViewInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>
        where TViewModel : DocumentEditControlViewModel, new()
        where T : DocumentEditControl, new()
    {
        /// <summary>
        /// Determines whether this view can edit the indicated element.
        /// </summary>
        /// <param name="element">The element for the function call node.</param>
        /// <returns>Whether or not this element can be edited.</returns>
        public override bool EditsModelElement(Element element)
        {
            // Anything under the definition's icon is never claimed by this editor. That includes
            // entry points and parameters, because this check runs before the type test below.
            var rootDefinition = RootElement as MatlabDefinition;
            if (rootDefinition != null &&
                rootDefinition.Icon.IsAncestorOf(element))
            {
                return false;
            }
            // Entry points and parameters are always edited here. All other elements fall to the
            // base rule.
            if (element is MatlabEntryPoint || element is MatlabParameter)
            {
                return true;
            }
            return base.EditsModelElement(element);
        }

        /// <summary>
        /// Initializes a new instance of the MatlabDocumentEditorViewInfo class.
        /// </summary>
        /// <param name="uniqueId">The unique identifier to distinguish between various other data sources.</param>
        /// <param name="document">The document to which this editor view maps.</param>
        /// <param name="rootElement">The root element of the data source.</param>
        /// <param name="name">The name of this editor view.</param>
        /// <param name="paletteIdentifier">The palette id to be used when the editor is hosted in the Palette Window.</param>
        /// <param name="largeImagePath">The path to the large activation image.</param>
        /// <param name="smallImagePath">The path to the small activation image.</param>
        public MatlabDocumentEditorViewInfo(
            string uniqueId, Document document, 
            Element rootElement, 
            string name, 
            string paletteIdentifier,
            string largeImagePath,
            string smallImagePath)
            : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
        {

        }
    }
}
