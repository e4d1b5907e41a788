using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Tells the naming scopes of panel models (<see cref="IUIModelContext"/>: a panel, a cluster) of the models a transaction
    /// moved into or out of them: a model that came to stand in another scope is added to its new scope (which gives it its
    /// label) and removed from its old one (which takes its label away). Written new: declared in no part; the definitions
    /// that hold panels add it to their rules, and nothing else calls the scopes' AddToContext/RemoveFromContext.
    /// </summary>
    public class UIModelContextBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var added = new Dictionary<IUIModelContext, List<UIModel>>();
            var removed = new Dictionary<IUIModelContext, List<Tuple<UIModel, IUIModelContext>>>();
            foreach (var change in items.OfType<OwnerComponentTransactionItem>())
            {
                var model = change.TargetElement as UIModel;
                if (model == null)
                {
                    continue;
                }
                var oldContext = GetContext(change.OldOwner);
                var newContext = GetContext(change.NewOwner);
                if (oldContext == newContext)
                {
                    continue;
                }
                if (oldContext != null)
                {
                    if (!removed.TryGetValue(oldContext, out var removedModels))
                    {
                        removed[oldContext] = removedModels = new List<Tuple<UIModel, IUIModelContext>>();
                    }
                    removedModels.Add(Tuple.Create(model, oldContext));
                }
                if (newContext != null && model.Owner == change.NewOwner)
                {
                    if (!added.TryGetValue(newContext, out var addedModels))
                    {
                        added[newContext] = addedModels = new List<UIModel>();
                    }
                    addedModels.Add(model);
                }
            }
            foreach (var pair in removed)
            {
                pair.Key.RemoveFromContext(pair.Value);
            }
            foreach (var pair in added)
            {
                pair.Key.AddToContext(pair.Value.Distinct());
            }
        }

        private static IUIModelContext GetContext(Element owner)
        {
            return owner == null ? null : owner as IUIModelContext ?? owner.GetFirstAncestorOfType<IUIModelContext>();
        }
    }
}
