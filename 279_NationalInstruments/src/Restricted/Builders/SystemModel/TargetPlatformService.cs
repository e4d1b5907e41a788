/*
 * Reports a target's platform type by reading the XName stored under PlatformSymbols.PlatformType
 * on the system model content associated with the envoy; each read queries the content afresh.
 */
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel
{
    public class TargetPlatformService : EnvoyService, ITargetPlatformService
    {
        public XName PlatformXName
        {
         	get
            {
                var targetContent = AssociatedEnvoy.GetAssociatedContent();
                return targetContent.GetValue<XName>(PlatformSymbols.PlatformType);
            }
        }
    }
}
