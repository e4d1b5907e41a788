using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Service which gets <see cref="ISystemModelContent"/> s whose <see cref="ViewElementViewModel"/> should be refreshed given a combination of a <see cref="ISystemModelContent"/> and <see cref="SymbolValueUpdate"/>.
    /// </summary>
    /// <remarks>
    /// Contributions from MetaSystemDiagram which, when executed, should result in refresh of the <see cref="ViewElementViewModel"/> of the result.
    /// </remarks>
    public abstract class SystemDiagramVisualRefreshService
    {
        /// <summary>
        /// Gets the <see cref="ISystemModelContent"/> associated with the <see cref="ViewElementViewModel"/>s which should be refreshed.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> for which <paramref name="symbolValueUpdate"/> has been notified.</param>
        /// <param name="symbolValueUpdate">The <see cref="SymbolValueUpdate"/> notified by <paramref name="content"/>.</param>
        public abstract System.Collections.Generic.IEnumerable<ISystemModelContent> GetContentToRefresh(ISystemModelContent content, SymbolValueUpdate symbolValueUpdate);

        /// <summary>
        /// Queries the services to determine if a refresh of the <see cref="ViewElementViewModel"/> is needed for <paramref name="systemModelContent"/> / <paramref name="transactionItem"/> combination.
        /// </summary>
        /// <param name="systemModelContent">The content which has notified <paramref name="transactionItem"/>.</param>
        /// <param name="transactionItem">The <see cref="TransactionItem"/> notified by <paramref name="systemModelContent"/>.</param>
        /// <param name="designerViewModel">The <see cref="DesignerEditControlViewModel"/> from which the <see cref="ViewElementViewModel"/> could be retrieved.</param>
        internal static void RefreshVisualsIfNeeded(ISystemModelContent systemModelContent, TransactionItem transactionItem, DesignerEditControlViewModel designerViewModel)
        {
            // Only dynamic property changes carry a SymbolValueUpdate to pass to the services;
            // every other transaction item is ignored.
            if (transactionItem is DynamicPropertyTransactionItem propertyTransactionItem)
            {
                // Each registered service may name the same content, so Distinct ensures each view
                // model is invalidated at most once per notification; with no registered services
                // nothing is refreshed.
                foreach (var content in systemModelContent.QueryService<SystemDiagramVisualRefreshService>().SelectMany(r => r.GetContentToRefresh(systemModelContent, propertyTransactionItem.SymbolValueUpdate)).Distinct())
                {
                    // Content with no matching view model in this designer yields null and is
                    // skipped rather than treated as an error.
                    GetViewModelForContent(content, designerViewModel)?.InvalidateRender();
                }
            }
        }

        private static ViewElementViewModel GetViewModelForContent(ISystemModelContent content, DesignerEditControlViewModel designerViewModel)
        {
            // The return value is ignored; the null check on the out value below handles a failed
            // lookup.
            SystemDocumentContent.TryGetSystemDocumentContent<ISystemDiagramContent>(content, out var systemDiagramContent);
            // Only diagram content that is an Element can be mapped to a view model; anything else
            // gives null.
            if (systemDiagramContent is Element element)
            {
                // A null designer view model, or a model whose view model is not a
                // ViewElementViewModel, also gives null.
                return designerViewModel?.TryGetViewModelForModel(element) as ViewElementViewModel;
            }
            return null;
        }
    }
}
