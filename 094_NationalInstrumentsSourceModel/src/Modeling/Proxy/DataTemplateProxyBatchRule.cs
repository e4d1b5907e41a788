/*
 * Defers template regeneration caused by expression edits until the outermost transaction ends.
 * The MEF export binds the rule to VirtualInstrument models, with a non-shared instance per
 * import. Execute maps each property-expression item on a XamlElement to its nearest enclosing
 * DataTemplateProxy. It queues the distinct proxies that have a transaction manager and subscribes
 * to OutermostTransactionEnding when the queue was empty. The handler regenerates every queued
 * proxy with undo, empties the queue and unsubscribes, so each batch subscribes once.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    [Export(typeof(ModelBatchRule))]
    [ExportMetadata("ModelName", "VirtualInstrument")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DataTemplateProxyBatchRule : ModelBatchRule
    {
        [Import]
        public Composition.ICompositionHost Host { get; set; }

        List<DataTemplateProxy> _regenerateList = new List<DataTemplateProxy>();
        ITransactionManager _regenerateTransactionManager;
        
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            List<DataTemplateProxy> proxies = new List<DataTemplateProxy>();
            // We're basically gonig to ignore the elements and just do what we need to do after tansaction
            var propertyExpressionTransactionItems = from t in transactions.OfType<PropertyExpressionTransactionItem>()
                                                     where t.TargetElement is XamlElement
                                                     select t;

            foreach (PropertyExpressionTransactionItem item in propertyExpressionTransactionItems)
            {
                DataTemplateProxy dtProxy = null;
                // This is tricky. Because we've done expression editing, the target element isn't known until after we've completed the transaction.
                XamlElement xamlElem = item.TargetXamlElement;

                dtProxy = FindOwningDataTemplate(xamlElem);
                if (dtProxy != null)
                {
                    // Proxies without a transaction manager are skipped, since the handler needs
                    // one to subscribe to.
                    if (dtProxy.TransactionManager != null)
                    {
                        proxies.Add(dtProxy);
                    }
                }
            }
            // Distinct removes repeats within this call only.
            IEnumerable<DataTemplateProxy> resultExpressions = proxies.Distinct();
            foreach (DataTemplateProxy proxy in resultExpressions)
            {
                // An empty queue means no subscription is active, so the first proxy's manager
                // supplies the event for the whole batch.
                if (_regenerateList.Count == 0)
                {
                    _regenerateTransactionManager = proxy.TransactionManager;
                    _regenerateTransactionManager.OutermostTransactionEnding += TransactionManager_OutermostTransactionEnding;
                }
                _regenerateList.Add(proxy);
            }
            return TransactionResultStatus.Success;
        }

        private void TransactionManager_OutermostTransactionEnding(object sender, TransactionEventArgs e)
        {
            // we're depending on all of the regenerate requests to accumulate into this list
            _regenerateList.ForEach(proxy => proxy.Regenerate(true));
            _regenerateList.Clear();
            _regenerateTransactionManager.OutermostTransactionEnding -= TransactionManager_OutermostTransactionEnding;
        }

        private static DataTemplateProxy FindOwningDataTemplate(XamlElement xamlElement)
        {
            for (XamlElement current = xamlElement; current != null; )
            {
                // Climbs by Parent, falling back to OwningXamlElement when the parent is not a
                // XamlElement. The start element itself is never checked, and null is returned
                // once neither link leads anywhere.
                XamlElement next = (current.Parent as XamlElement) ?? current.OwningXamlElement;
                var proxy = next as DataTemplateProxy;
                if (proxy != null)
                {
                    return proxy;
                }
                current = next;
            }
            return null;
        }
    }
}
