/*
 * Removes the project references that point at an embedded-definition-reference envoy once that
 * envoy is detached from its owner, which the transaction shows by a null new owner. The project
 * is found from the old owner: either the old owner is the project itself, or it is an envoy that
 * is rooted, in which case its project is used. Every EnvoyReference in that project's tree that
 * points at the removed envoy is then collected and removed.
 */
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    internal class EnvoyReferenceBatchRule : BatchRule
    {
        /// <summary>
        /// Execution of a rule.
        /// </summary>
        /// <param name="item">Transaction item</param>
        /// <param name="context">Context in which the rule executes</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var ownerItem = item as OwnerComponentTransactionItem;
            var referenceEnvoy = item.TargetElement as Envoy;
            if (ownerItem != null && referenceEnvoy != null && referenceEnvoy.IsEmbeddedDefinitionReferenceEnvoy() && ownerItem.NewOwner == null)
            {
                var projectParent = ownerItem.OldOwner as Project;
                var envoyParent = ownerItem.OldOwner as Envoy;
                if (projectParent == null && envoyParent != null)
                {
                    // An old envoy owner that is not rooted gives no project, so the rule stops at
                    // the next check and removes nothing.
                    projectParent = envoyParent.Rooted ? envoyParent.Project : null;
                }

                if (projectParent == null)
                {
                    return;
                }

                // Matches are gathered first and removed in a second pass, so removal stays out of
                // the breadth-first walk of the project's descendants.
                var toRemove = new List<EnvoyReference>();

                foreach (var descendant in projectParent.GetDescendantsBreadthFirst())
                {
                    var envoyReference = descendant as EnvoyReference;

                    // The match is by reference identity with the removed envoy, not by name.
                    if (envoyReference != null && envoyReference.ReferencedEnvoy == referenceEnvoy)
                    {
                        toRemove.Add(envoyReference);
                    }
                }

                foreach (var envoyReference in toRemove)
                {
                    envoyReference.RemoveFromProject();
                }
            }
        }
    }
}
