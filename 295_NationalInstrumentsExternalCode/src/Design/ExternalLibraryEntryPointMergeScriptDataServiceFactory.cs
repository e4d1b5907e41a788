/*
 * Supplies palette merge-script data for envoys bound to the entry-point palette keyword. The
 * factory creates one service per envoy. The service builds a diagram merge script that holds a
 * single method call aimed at that envoy. The script is rebuilt each time MergeScriptData is
 * enumerated. Nothing is yielded when no envoy is associated.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData)), BindsToKeyword("ExternalEntryPointPaletteSupport")]
    internal class ExternalLibraryEntryPointMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new ExternalLibraryEntryPointMergeScriptDataService();

        private class ExternalLibraryEntryPointMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            public IEnumerable<MergeScriptData> MergeScriptData
            {
                get
                {
                    var associatedEnvoy = AssociatedEnvoy;
                    // With no associated envoy the sequence is empty, so palette code looking for
                    // matching data finds none.
                    if (associatedEnvoy != null)
                    {
                        var builder = new MergeScriptBuilder(Host);
                        var callToEntryPoint = MocCommon.SourceModel.MocCommonMethodCall.Create(new ElementCreateInfo(Host));
                        // The call reaches the entry point through the envoy's relative dependency
                        // name.
                        callToEntryPoint.Target = associatedEnvoy.MakeRelativeDependencyName();
                        builder.AddElement(new MergeElementInfo(callToEntryPoint));
                        var mergeCode = builder.ToString();
                        // "Diagram" is the palette identifier that palette categories and leaves
                        // compare against to decide whether this entry point appears.
                        yield return new MergeScriptData(mergeCode, VI.Design.VIDiagramControl.ClipboardDataFormat, "Diagram");
                    }
                }
            }
            
            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                // Enumerating the property again rebuilds the script before the filter runs.
                return MergeScriptData.GetFilteredMergeScriptsAsync(filter);
            }
        }
    }
}
