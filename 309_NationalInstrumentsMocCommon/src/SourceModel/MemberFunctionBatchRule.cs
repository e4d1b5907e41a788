using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This class is used to add or delete member functions from the <see cref="GTypeDefinition"/> when the
    /// member function envoy is added or deleted.
    /// </summary>
    internal sealed class MemberFunctionBatchRule : BatchRule
    {
        /// <summary>
        /// The override to execute on every item in the transaction.
        /// </summary>
        /// <param name="item">The item being handled.</param>
        /// <param name="context">The context in which the rule is being executed.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Get the component that owns the envoy (item's parent)
            var componentTransactionItem = item as OwnerComponentTransactionItem;
            // Only owner changes (envoy added to or removed from a component) are handled; other
            // transaction items pass through untouched.
            if (componentTransactionItem == null)
            {
                return;
            }

            // Check if the target element is an envoy
            var envoy = item.TargetElement as Envoy;
            // Envoys that are not member functions, including a null target, stop here before any
            // manager lookup.
            if (!TypeDefinitionMemberFunction.EnvoyIsMemberFunction(envoy))
            {
                return;
            }
            // Get the EnvoyManager from the old owner if the envoy was removed, otherwise from the envoy itself
            var envoyManager = (componentTransactionItem.ChangeType == OwnerComponentChangeType.ChildDeleted)
                ? componentTransactionItem.OldOwner.GetEnvoyManager() as EnvoyManagerFile
                : envoy.GetEnvoyManager() as EnvoyManagerFile;

            // A removed envoy no longer has an owner, so its manager comes from the old owner;
            // either way a non-file manager ends the rule.
            if (envoyManager == null)
                return;

            // Ascertain the type definition component from the component collection
            var gTypeDefinition = envoyManager.Owner.Components.OfType<GTypeDefinition>().FirstOrDefault();
            // The file may not hold a type definition yet, for example while it is still loading.
            if (gTypeDefinition == null)
                return;

            // Envoy deleted? Remove the member function.
            if (envoy.IsDeleted)
                gTypeDefinition.RemoveMemberFunction(envoy);
            // Envoy added? Add the member function.
            else
            {
                // Even though the Rules ensure 1 component per file, there may be temporary violations.
                // (e.g. after transaction, XML file is loaded, member function added, type definition is loaded)                
                var alreadyPresent = gTypeDefinition.GetAllMemberFunctionsAndAccessors().Any(function =>
                                    function.Target.Last.Equals(envoy.Name.Last, StringComparison.OrdinalIgnoreCase));
                // Names are matched on the last segment only and case-insensitively, so adding the
                // same envoy twice, or one differing only in case, leaves a single member
                // function.
                if (!alreadyPresent)
                    gTypeDefinition.AddMemberFunction(envoy);
            }
        }
    }
}
