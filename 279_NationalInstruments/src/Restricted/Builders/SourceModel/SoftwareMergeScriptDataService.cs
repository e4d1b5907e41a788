/*
 * Supplies palette merge scripts for an envoy that has a referenced file. It picks a
 * system-diagram kind from the envoy's model definition type and asks that kind's envoy management
 * service for a merge script in the system diagram clipboard format. The async filter method
 * passes that same sequence to a shared helper. When there is no referenced file service or no
 * management service, the result is an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SourceModel
{
    public class SoftwareMergeScriptDataService : EnvoyService, IProvideMergeScriptData
    {
        public virtual IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // Only envoys that expose a referenced file service get merge scripts; every other
                // envoy falls through to the empty result.
                if (AssociatedEnvoy.QueryService<IReferencedFileService>().FirstOrDefault() != null)
                {
                    var systemModelFacade = AssociatedEnvoy.Project.FindSystemDiagramFacade();
                    KindInfo kind;

                    // Component definitions map to the builders ComponentKind, and every other
                    // definition type maps to SoftwareKind.
                    if (AssociatedEnvoy.ModelDefinitionType == ComponentDefinition.ModelDefinitionTypeKeyword)
                    {
                        kind = systemModelFacade.Curator.GetKind<NationalInstruments.Builders.SystemModel.ComponentKind>();
                    }
                    else
                    {
                        kind = systemModelFacade.Curator.GetKind<SoftwareKind>();
                    }

                    var envoyManagementService = kind.QueryService<IEnvoyManagementService>().FirstOrDefault();
                    if (envoyManagementService != null)
                    {
                        return envoyManagementService.PaletteMergeScript(AssociatedEnvoy, SystemDiagramConstants.ClipboardDataFormat, "SystemDiagram");
                    }
                }

                return Enumerable.Empty<MergeScriptData>();
            }
        }

        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            // Each call reads MergeScriptData, so the getter builds its result anew before
            // filtering.
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
        }
    }
}
