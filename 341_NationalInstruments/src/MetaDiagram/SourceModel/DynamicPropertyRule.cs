/*
 * Collapses the dynamic property changes in a superimposition transaction down to the last change
 * per content and symbol, then reports each one. For each kept change, the content's property
 * observers hear about it first. If a content manager was given, the visibility service then
 * reacts to ShowInDiagram changes and every document content shown for that content is told which
 * symbol changed.
 */
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// This rule takes care of refreshing visuals when ShowInDiagram symbol changes.
    /// </summary>
    public class DynamicPropertyRule : FilteredRule
    {
        /// <summary>
        /// May be null; then only the property observers are notified, and both the visibility and
        /// document content steps are skipped.
        /// </summary>
        private readonly ISystemDocumentContentManager _contentHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPropertyRule" /> class.
        /// </summary>
        /// <param name="contentHelper">Helper used to get view content</param>
        public DynamicPropertyRule(ISystemDocumentContentManager contentHelper)
        {
            _contentHelper = contentHelper;
        }

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var superimposedTransactionItems = provider.QueryFilter<SuperimpositionFilteredTransactionCache>().TransactionItems;

            // Store the last transaction item and symbol value update per symbol per owner.
            var symbolsPerContent = new Dictionary<ISystemModelContent, Dictionary<DynamicPropertySymbol, DynamicPropertyTransactionItem>>();
            // Later items for the same content and symbol overwrite earlier ones, so a symbol set
            // twice, say to false and then to true, is reported once, with the item that set true.
            foreach (var transactionItem in superimposedTransactionItems.OfType<DynamicPropertyTransactionItem>())
            {
                // Each such item's target is expected to be system model content; the cast throws
                // InvalidCastException otherwise.
                ISystemModelContent content = (ISystemModelContent)transactionItem.TargetElement;
                Dictionary<DynamicPropertySymbol, DynamicPropertyTransactionItem> symbolsForContent;
                if (!symbolsPerContent.TryGetValue(content, out symbolsForContent))
                {
                    symbolsForContent = new Dictionary<DynamicPropertySymbol, DynamicPropertyTransactionItem>();
                    symbolsPerContent[content] = symbolsForContent;
                }

                symbolsForContent[transactionItem.SymbolValueUpdate.Symbol] = transactionItem;
            }

            foreach (var symbolsForContent in symbolsPerContent)
            {
                var content = symbolsForContent.Key;
                foreach (var symbolItem in symbolsForContent.Value)
                {
                    // Observers are told before the visibility service and the document contents,
                    // so they see the change first.
                    this.NotifySymbolChanged(content, symbolItem.Key, symbolItem.Value);
                    if (_contentHelper != null)
                    {
                        // Only a ShowInDiagram change reaches the visibility service, and only the
                        // first one queried; with no service the step does nothing.
                        if (symbolItem.Key == SystemDocumentSymbols.ShowInDiagram)
                        {
                            content.QueryService<ISystemDocumentContentVisibilityService>().FirstOrDefault()?.HandleShowInDiagramSymbolValueChange(content, _contentHelper);
                        }

                        IEnumerable<ISystemDocumentContent> documentContents;
                        // Content with no document content in this manager gets no symbol
                        // notification beyond the observers.
                        if (_contentHelper.TryGetSystemDocumentContent(content, out documentContents))
                        {
                            foreach (var documentContent in documentContents)
                            {
                                documentContent.OnSymbolChanged(symbolItem.Key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks each observer in query order to handle the change; the first that returns true ends
        /// the loop, so later observers never see it.
        /// </summary>
        private void NotifySymbolChanged(ISystemModelContent systemModelContent, DynamicPropertySymbol symbol, DynamicPropertyTransactionItem transactionItem)
        {
            DynamicPropertyChangeType changeType = transactionItem.SymbolValueUpdate.ChangeType;
            object oldValue = transactionItem.SymbolValueUpdate.OldValue;
            object newValue = transactionItem.SymbolValueUpdate.NewValue;
            foreach (ISystemModelPropertyObserver modelPropertyObserver in systemModelContent.QueryService<ISystemModelPropertyObserver>())
            {
                // Change types other than Replace, Add and Clear reach no observer at all.
                if (changeType == DynamicPropertyChangeType.Replace)
                {
                    if (modelPropertyObserver.OnValueChanged(systemModelContent, symbol, oldValue, newValue))
                    {
                        break;
                    }
                }
                else if (changeType == DynamicPropertyChangeType.Add)
                {
                    if (modelPropertyObserver.OnAdded(systemModelContent, symbol, newValue))
                    {
                        break;
                    }
                }
                else if (changeType == DynamicPropertyChangeType.Clear)
                {
                    if (modelPropertyObserver.OnCleared(systemModelContent, symbol, oldValue))
                    {
                        break;
                    }
                }
            }
        }
    }
}
