/*
 * Binds to envoys with the "DefinitionReference" keyword and creates, through the host, the
 * SoftwareMergeScriptDataService that provides IProvideMergeScriptData.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToKeyword("DefinitionReference")]
    public class SoftwareMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SoftwareMergeScriptDataService>();
        }
    }
}
