/*
 * Supplies an attach strategy for the BuiltApplicationDebugTarget keyword that never reports a
 * conflict and attaches to every remote item. Each CreateService call returns a new strategy,
 * which keeps no state.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Protocol
{
    [ExportEnvoyServiceFactory(typeof(IAttachStrategy))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal sealed class BuiltApplicationDebugTargetAttachStrategyFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetAttachStrategy();
        }

        private class BuiltApplicationDebugTargetAttachStrategy : EnvoyService, IAttachStrategy
        {
            /// <summary>
            /// Returns false for every item, so no remote item is ever treated as conflicting under
            /// this strategy.
            /// </summary>
            public bool DoesItemHasConflict(RemoteItemInfo itemInfo)
            {
                return false;
            }

            /// <summary>
            /// Returns true for every item, so attachment is never filtered here.
            /// </summary>
            public bool ShouldAttachToItem(RemoteItemInfo item)
            {
                return true;
            }
        }
    }
}
