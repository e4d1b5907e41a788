using System;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// TransactionItem that manages a change to the local value of a Dynamic property
    /// during a Transaction.  This TransactionItem itself doesn't do any work, but
    /// requires the local values object be passed in a so that the TransactionItem
    /// can manipulate it.  The ownership of the local object lies with the <see cref="Element"/>
    /// that contains the dynamic property (the target element of this transaction item).
    /// </summary>
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.ControlDeveloper | StableApiTargets.VIDeveloper)]
    public class DynamicPropertyTransactionItem : TransactionItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPropertyTransactionItem"/> class.
        /// </summary>
        /// <param name="targetElement">Element whose local values setter is used.</param>
        /// <param name="localValues">Function that returns the local properties for the current element.</param>
        /// <param name="symbolValueUpdate">The changes to apply to the property.</param>
        public DynamicPropertyTransactionItem(Element targetElement, Func<Element, IDictionary<DynamicPropertySymbol, object>> localValues, SymbolValueUpdate symbolValueUpdate)
            // Only changes to semantic symbols are hinted as Semantic, so changes to non-semantic
            // properties do not count as semantic edits.
            : base(targetElement, symbolValueUpdate.Symbol.IsSemantic ? TransactionHints.Semantic : TransactionHints.None)
        {
            // A null localValues delegate turns Recommit and Rollback into no-ops. Propagated
            // items rely on this.
            _localValues = localValues;
            SymbolValueUpdate = symbolValueUpdate;

            IsPropagatedTransactionItem = false;
        }

        /// <summary>
        /// Gets the symbol value update.
        /// </summary>
        public SymbolValueUpdate SymbolValueUpdate
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this is a propagated transaction item.
        /// </summary>
        public bool IsPropagatedTransactionItem
        {
            get;
            private set;
        }

        /// <summary>Gets the name of the dynamic property changed.</summary>
        public override string PropertyName => SymbolValueUpdate.Symbol.Name;

        /// <inheritdoc />
        public override string ToString()
        {
            {
                string identifierString = $"\"{TargetElement.GetType().Name}\"";
                if (TargetElement is Content content)
                {
                    if (!content.Identifier.IsDefault())
                    {
                        identifierString += $", Id={content.Identifier}";
                    }
                }

                switch (SymbolValueUpdate.LocalChangeType)
                {
                    case DynamicPropertyChangeType.Add:
                        return $"Dynamic Property \"{PropertyName}\" added on {identifierString}, NewValue={SymbolValueUpdate.NewLocalValue}";
                    case DynamicPropertyChangeType.Replace:
                        return $"Dynamic Property \"{PropertyName}\" replaced on {identifierString}, OldValue={SymbolValueUpdate.OldLocalValue} NewValue={SymbolValueUpdate.NewLocalValue}";
                    case DynamicPropertyChangeType.Clear:
                        return $"Dynamic Property \"{PropertyName}\" cleared on {identifierString}, OldValue={SymbolValueUpdate.OldLocalValue}";
                }

                return base.ToString();
            }
        }

        /// <summary>
        /// Gets the element that owns the dynamic property.
        /// </summary>
        private Element DynamicPropertyOwner => TargetElement;

        /// <summary>
        /// This method is used to update the existing object in the transaction.
        /// </summary>
        protected override void Recommit()
        {
            // Recommit always reapplies the stored change.
            DoCommitChange();
        }

        /// <summary>
        /// Used to rollback/undo a action that was previously taken.
        /// </summary>
        /// <param name="reason">The reason why the transaction item is being rolled back.</param>
        protected override void Rollback(TransactionItemCallbackReason reason)
        {
            if (null != _localValues)
            {
                // Each rollback inverts its commit. Add is undone by removing the key, Replace by
                // restoring the old value, and Clear by re-adding the old value. Rollback expects
                // the dictionary to be in its post-commit state.
                switch (SymbolValueUpdate.LocalChangeType)
                {
                    case DynamicPropertyChangeType.Add:
                        Log.Assert(268430459u, _localValues(DynamicPropertyOwner).ContainsKey(SymbolValueUpdate.Symbol),
                            "_localValues does not contain Symbol");

                        _localValues(DynamicPropertyOwner).Remove(SymbolValueUpdate.Symbol);
                        break;
                    case DynamicPropertyChangeType.Replace:
                        Log.Assert(4142101454u, _localValues(DynamicPropertyOwner).ContainsKey(SymbolValueUpdate.Symbol),
                            "_localValues does not contain Symbol");

                        _localValues(DynamicPropertyOwner)[SymbolValueUpdate.Symbol] = SymbolValueUpdate.OldLocalValue;
                        break;
                    case DynamicPropertyChangeType.Clear:
                        // Dictionary.Add throws if the key is already present. A Clear can only be
                        // rolled back when the key is absent.
                        _localValues(DynamicPropertyOwner).Add(SymbolValueUpdate.Symbol, SymbolValueUpdate.OldLocalValue);
                        break;
                    default:
                        // Unknown operation
                        break;
                }
            }
        }

        /// <summary>
        /// Commits changes to the owning system model for a specific property symbol
        /// </summary>
        private void DoCommitChange()
        {
            if (null != _localValues)
            {
                switch (SymbolValueUpdate.LocalChangeType)
                {
                    case DynamicPropertyChangeType.Add:
                        // Dictionary.Add throws if the key exists, so committing an Add twice
                        // without a rollback in between fails.
                        _localValues(DynamicPropertyOwner).Add(SymbolValueUpdate.Symbol, SymbolValueUpdate.NewLocalValue);
                        break;
                    case DynamicPropertyChangeType.Replace:
                        Log.Assert(4098797282u, _localValues(DynamicPropertyOwner).ContainsKey(SymbolValueUpdate.Symbol),
                            "For a replace operation, expected the key to exist.");

                        _localValues(DynamicPropertyOwner)[SymbolValueUpdate.Symbol] = SymbolValueUpdate.NewLocalValue;
                        break;
                    case DynamicPropertyChangeType.Clear:
                        Log.Assert(1835277574u, _localValues(DynamicPropertyOwner).ContainsKey(SymbolValueUpdate.Symbol),
                            "For a clear operation, expected the key to exist.");
                        _localValues(DynamicPropertyOwner).Remove(SymbolValueUpdate.Symbol);
                        break;
                    default:
                        // No-op
                        break;
                }
            }
        }

        /// <summary>
        /// Creates a propagated copy of this transaction item for the specified target element.
        /// </summary>
        /// <param name="targetElement">The element the propagated item targets.</param>
        /// <returns>The propagated transaction item.</returns>
        public DynamicPropertyTransactionItem PropagateTransaction(Element targetElement)
        {
            // The propagated copy gets no localValues delegate, so applying it changes nothing
            // locally. It shares the same SymbolValueUpdate instance.
            return new DynamicPropertyTransactionItem(targetElement, null, SymbolValueUpdate)
            {
                IsPropagatedTransactionItem = true
            };
        }

        private readonly Func<Element, IDictionary<DynamicPropertySymbol, object>> _localValues;
    }
}
