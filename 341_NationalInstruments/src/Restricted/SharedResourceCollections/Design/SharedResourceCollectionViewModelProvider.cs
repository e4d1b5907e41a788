/*
 * Supplies view models for the shared-resource collection editor. The collection model gets a root
 * view model, and any other element gets a card view model chosen by CreateCardViewModel.
 */
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SharedResourceCollections.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// This view model provider is used to provide view models for
    /// objects that have to be presented in ui.
    /// </summary>
    [ExportProvideViewModels(typeof(SharedResourceCollectionDocumentEditControl))]
    public class SharedResourceCollectionViewModelProvider : ViewModelProvider
    {
        public SharedResourceCollectionViewModelProvider()
        {
            AddSupportedModel<NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection>(e => new SharedResourceCollectionRootViewModel(e));
            // Element matches any source-model element, but CreateCardViewModel returns null for
            // those that do not implement ISystemModelContent.
            AddSupportedModel<Element>(CreateCardViewModel);
        }

        private static CardViewModel CreateCardViewModel(Element element)
        {
            var systemModelContent = element as ISystemModelContent;
            if (systemModelContent == null)
            {
                return null;
            }
            // Content flagged as unknown gets an UnknownCardViewModel. The cast gives both
            // branches of the conditional the common CardViewModel type.
            return UnknownSystemModelContent.IsUnknown(systemModelContent) ? (CardViewModel)new UnknownCardViewModel(element) : new CardViewModel(element);
        }
    }
}
