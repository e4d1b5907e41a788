using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>The edit site's end of the find service.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Finds the view model of a model element in the document that holds it (the active document when
        /// it does, else the document of the element's definition's envoy, see
        /// <see cref="Document.FindViewModelForModelElement"/>) and hands it to <paramref name="findComplete"/> (null
        /// when no document holds it).</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the document is shown and the view model selected and highlighted.</param>
        /// <param name="findComplete">Gets the view model found, or null; may be null.</param>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var definition = modelElement?.Definition;
            var document = ActiveDocument != null && definition != null && ActiveDocument.Envoy?.ReferenceDefinition == definition
                ? ActiveDocument
                : definition?.ReferencingEnvoy?.GetDocument();
            if (document == null)
            {
                findComplete?.Invoke(null);
                return;
            }
            document.FindViewModelForModelElement(modelElement, options ?? new FindViewModelOptions(), findComplete);
        }
    }
}
