using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Rule that lays out a method call again when its target changes.
    /// </summary>
    public class MethodCallTargetRule : InstanceRule
    {
        /// <summary>
        /// Gets the model element that registered this rule.
        /// </summary>
        private MethodCall Model
        {
            get { return RegisteringElement as MethodCall; }
        }

        /// <summary>
        /// Gets the target element as an IQualifiedObject.
        /// </summary>
        private IQualifiedObject TargetQualifiedObject
        {
            get { return TargetElement as IQualifiedObject; }
        }

        /// <summary>
        /// Executes the rule on the specified transaction context.
        /// </summary>
        /// <param name="transactions">The transaction items snapshot.</param>
        /// <param name="context">The transaction context for this rule execution.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            var t = transactions.OfType<PropertyTransactionItem>();

            // Only Width or Height changes on the target instrument's icon canvas proxy count;
            // size changes elsewhere do not trigger a layout.
            var c = t.Where(x => (x.PropertyName == "Width" || x.PropertyName == "Height") && CheckForTargetMatch(x));

            if (c.Any())
            {
                // Layout runs once here however many size changes matched, and may run again below
                // for each Signature change.
                Model.LayoutMethodCall(MethodCallSignatureChangeReason.Relink);
            }

            //Handle Signature Transaction for post transaction actions
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();
            foreach (TransactionItem transaction in transactions)
            {
                // Each item is passed to the single-item overload, which only reacts to Signature
                // properties and always returns Pass.
                results.Add(Execute(transaction, context));
            }
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        public TransactionResultStatus Execute(TransactionItem transaction, TransactionContext context)
        {
            var pti = transaction as PropertyTransactionItem;
            var result = TransactionResultStatus.Pass;

            if (pti != null && pti.PropertyName == "Signature")
            {
                Model.LayoutMethodCall(MethodCallSignatureChangeReason.Relink);
            }
            return result;
        }

        private bool CheckForTargetMatch(TransactionItem t)
        {
            var virtualInstrument = TargetElement as VirtualInstrument;
            // Targets that are not virtual instruments never match, so method calls on other
            // targets are not relaid out on size changes.
            return virtualInstrument != null && t.TargetElement == virtualInstrument.Icon.IconCanvasProxy;
        }
    }
}
