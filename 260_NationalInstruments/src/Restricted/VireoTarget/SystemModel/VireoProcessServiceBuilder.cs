/*
 * Registers VireoCreateItemInScopeRulesService as the ICreateItemsInScopeRules service for
 * VireoTargetKind processes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Restricted.VireoTarget.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each call to Build creates and registers a new service instance.
            helper.RegisterService<ICreateItemsInScopeRules, VireoTargetKind>(new VireoCreateItemInScopeRulesService());
        }
    }
}
