namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;

    /// <summary>
    /// Provides a touch rule on a VirtualInstrument when its IconCanvas width or height is changed.
    /// </summary>
    /// <remarks>
    /// The incoming transactions are actually on IconCanvas, so the code is only executed when
    /// the VirtualInstrument is changed.
    /// Since a transaction of property values generates primary and mirrored transactions, either
    /// the IconCanvas target (transaction.TargetElement) or the VirtualInstrument (transaction.TargetElement.ParentElement)
    /// may show up in the ammendment transaction.
    /// </remarks>
    public class VirtualInstrumentTouchRule : TouchRule
    {
        /// <summary>
        /// Specifies that this rule applies to (i.e. will get applied to) a change to incoming transaction items.
        /// </summary>
        /// <param name="transactions">The incoming transaction items (actually a list of models which is why it's called ModelingOperation).</param>
        /// <param name="context">Provides access to contextual information important to where in the model hierarchy this rule is executing.</param>
        /// <returns>Transaction will return a successful status or the effective result of this rule on the incoming transaction items.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Every path dereferences vi, so the rule assumes TargetElement is a
            // VirtualInstrument; vi.Icon is also dereferenced in the loop before the null check
            // further down.
            VirtualInstrument vi = TargetElement as VirtualInstrument;
            List<TransactionResultStatus> transactionResults = new List<TransactionResultStatus>();
            bool ammendTransaction = false;

            // There's an incoming property change transaction on the IconCanvas (itself an
            // implementation detail of VirtualInstrument) and may be also create the mirror
            // transaction here, on the VirtualInstrument.
            IEnumerable<PropertyExpressionSetTransactionItem> iconCanvasPropertyChangeTranslist =
                from t in transactions.OfType<PropertyExpressionSetTransactionItem>()
                where t.TargetElement is IconPanelModelElement
                select t;

            IconPanelModelElement iconCanvas;
            // The flag is only ever set, so any single matching item is enough, and duplicate
            // items have no added effect.
            foreach (PropertyExpressionSetTransactionItem transItem in iconCanvasPropertyChangeTranslist)
            {
                iconCanvas = transItem.TargetElement as IconPanelModelElement;
                // Only the icon canvas belonging to this instrument counts, and only its Width or
                // Height; other property changes on the canvas leave the signature alone.
                if (iconCanvas != null && iconCanvas == vi.Icon.IconCanvasProxy
                    && (transItem.Property.FullName == "Width" || transItem.Property.FullName == "Height"))
                {
                    ammendTransaction = true;
                }
            }

            // Add additional transactions if a DataItem was added or removed. This is necessary neccessary because a new dependency might have been introduced
            // or a dependency might have been removed.
            IEnumerable<TransactionItem> dataItemChangeTraslist = from t in transactions
                                                        where t.TargetElement is DataItem
                                                        select t;

            // A data item change means the signature must be refreshed, and it takes precedence:
            // the name-change branch below is skipped whenever any data item is touched.
            if (dataItemChangeTraslist.Any())
            {
                ammendTransaction = true;
            }
            else
            {
                // Add an additional transaction if our generated name changes (CodeName or Namespace).
                var nameChangeTranslist = from t in transactions
                                          where t.TargetElement is Namespace || t.TargetElement is VirtualInstrument && t is TypedPropertyTransactionItem<NationalInstruments.SourceModel.Naming.QualifiedName>
                                          select t;

                // Only changes on a Namespace, or a QualifiedName property change on a
                // VirtualInstrument, regenerate the method name; this path does not refresh the
                // signature or icon view unless the icon canvas also changed size.
                if (nameChangeTranslist.Any())
                {
                    // regenerate the method name when the namespace/codename change
                    vi.UpdateSignatureMethodName();
                }
            }

            // The icon view is refreshed after the signature is updated, and only when an icon
            // exists.
            if (ammendTransaction)
            {
                vi.UpdateSignature();

                if (vi.Icon != null)
                {
                    vi.Icon.EnsureView();
                }
            }

            // transactionResults is never filled, so the effective result is computed from an
            // empty list of statuses.
            return context.TransactionHelper.GetEffectiveResult(transactionResults);
        }
    }
}
