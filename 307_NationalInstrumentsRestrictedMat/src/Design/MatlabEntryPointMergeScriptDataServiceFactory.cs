/*
 * Supplies merge-script data for MATLAB entry point elements so they can be dropped onto a
 * diagram. The factory is bound to the "MatlabEntryPoint" definition type and creates one private
 * service per envoy. That service builds a merge script holding a single method call that targets
 * the entry point. Filtered requests are answered from the same sequence.
 */
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Matlab.Design
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType("MatlabEntryPoint", MatlabNamespaceSchema.ParsableNamespaceName)]
    public class MatlabEntryPointMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new MatlabEntryPointMergeScriptDataService();
        }

        private class MatlabEntryPointMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            public IEnumerable<MergeScriptData> MergeScriptData
            {
                // Note: all MergeScriptData must be contained in an outer MergeScript object to establish proper context.
                get
                {
                    // With no associated envoy, the iterator yields nothing and the sequence is
                    // empty.
                    if (AssociatedEnvoy != null)
                    {
                        // Because this getter is an iterator, the script is rebuilt each time the
                        // sequence is enumerated.
                        var mergeScriptBuilder = new MergeScriptBuilder(this.Host);

                        // add method call for MatlabEntryPoint
                        var methodCall = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
                        // The call's target is the envoy's relative dependency name, so the
                        // inserted call refers back to this entry point.
                        methodCall.Target = AssociatedEnvoy.MakeRelativeDependencyName();
                        mergeScriptBuilder.AddElement(new MergeElementInfo(methodCall));

                        // add the MergeScript to a MergeScriptData block
                        var mergeScriptContents = mergeScriptBuilder.ToString();
                        // Exactly one item is produced, tagged with the VI diagram clipboard
                        // format and the "Diagram" label.
                        yield return new MergeScriptData(mergeScriptContents, VIDiagramControl.ClipboardDataFormat, "Diagram");
                    }
                }
            }

            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                // Filtering is delegated to the extension method on the MergeScriptData sequence,
                // which enumerates the property again.
                return MergeScriptData.GetFilteredMergeScriptsAsync(filter);
            }
        }

    }
}
