/*
 * Offers TargetPlatformService to envoys bound to the "NameScopingEnvoy" keyword. VerifyBinding
 * narrows this to envoys whose associated content exists and is of TargetKind, so other
 * name-scoping envoys get no platform service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel
{
    [ExportEnvoyServiceFactory(typeof(ITargetPlatformService))]
    [BindsToKeyword("NameScopingEnvoy")]
    public class TargetPlatformServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<TargetPlatformService>();
        }

        protected override bool VerifyBinding(Envoy envoy)
        {
            var tempContent = envoy.GetAssociatedContent();
            // An envoy without associated content is rejected rather than bound, before its kind
            // is checked.
            return tempContent != null && tempContent.IsKind<TargetKind>();
        }
    }
}
