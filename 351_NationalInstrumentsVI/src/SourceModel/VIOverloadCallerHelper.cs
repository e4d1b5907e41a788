/*
 * Finds the target scope for resolving a node's overloads. It returns a method call's own
 * TargetScopeForOverload, otherwise the referencing envoy's self-owning target scope.
 */
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    internal static class VIOverloadCallerHelper
    {
        internal static ITargetScopeService GetTargetScopeForOverload(this Node node)
        {
            ITargetScopeService service = null;

            // We can't get if currentScope is null
            if (node.ElementServices?.ReferencingEnvoy == null)
            {
                // Both paths below need a referencing envoy, so its absence ends the lookup with
                // null.
                return null;
            }

            if (node is MethodCall methodCall)
            {
                service = methodCall.TargetScopeForOverload;
            }
            else
            {
                service = ((Element)node).ElementServices.ReferencingEnvoy.GetSelfOwningTargetScope();
            }

            return service;
        }
    }
}
