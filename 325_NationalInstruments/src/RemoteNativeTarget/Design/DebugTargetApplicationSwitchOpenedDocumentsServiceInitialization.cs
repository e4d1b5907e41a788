/*
 * An exported factory that attaches the opened-documents switching service to application
 * components. It binds only when targeted and when the owning target has the
 * BuiltApplicationDebugTarget keyword.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    [ExportEnvoyServiceFactory]
    [BindOnTargeted]
    [BindsToKeyword("ComponentBaseType_Application", "http://www.ni.com/GComponent.xsd")]
    [BindsIfOwningTargetHasKeyword(
        "BuiltApplicationDebugTarget",
        "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal sealed class
        DebugTargetApplicationSwitchOpenedDocumentsServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() =>
            new DebugTargetApplicationSwitchOpenedDocumentsService();

        /// <summary>
        /// Binding also requires the envoy to have at least one debugging group target.
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy) =>
            EnvoyDebuggingGroup.GetDebuggingGroupTargets(envoy).Any();
    }
}
