/*
 * Tells the shared resource collection editor which view model to build for each source model
 * element. The collection itself becomes the root view model. Every other element goes through
 * CreateCardViewModel, which builds a card for system model content and nothing for anything else.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Provides view models for the shared resource collection editor.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(SharedResourceCollectionDocumentEditControl))]
    internal class SharedResourceCollectionViewModelProvider : ViewModelProvider
    {
        /// <inheritdoc />
        protected override void AddSupportedModels()
        {
            AddSupportedModel<SharedResourceCollection>(e => new SharedResourceCollectionRootViewModel(e));
            AddSupportedModel<Element>(CreateCardViewModel);
        }

        private static CardViewModel CreateCardViewModel(Element element)
        {
            // An element that is not ISystemModelContent gets null, meaning no card is built for
            // it.
            if (!(element is ISystemModelContent content))
            {
                return null;
            }

            // Content flagged as unknown gets an UnknownCardViewModel. All other content gets the
            // regular CardViewModel.
            return UnknownSystemModelContent.IsUnknown(content) ? (CardViewModel)new UnknownCardViewModel(element) : new CardViewModel(element);
        }
    }
}
