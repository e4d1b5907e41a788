/*
 * Registers an envoy management service for ApplicationKind content in the builders system model.
 * The service behaves like the component service, except that parenting content also clears its
 * startup-application flag.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Builders.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    [ProcessServiceBuilder("http://www.ni.com/Builders/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ApplicationComponentEnvoyManagementServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IEnvoyManagementService, ApplicationKind>(new ApplicationComponentEnvoyManagementService());
        }

        private class ApplicationComponentEnvoyManagementService : ComponentEnvoyManagementService
        {
            public override void OnParented(ISystemModelContent content, ISystemModelContent oldOwner, IEnvoyFacadeHelper envoyFacadeHelper)
            {
                // The base parenting logic runs first, and the flag is written afterwards. As a
                // result, content leaves this method marked as not the startup application,
                // whatever value the base logic or the old owner left.
                base.OnParented(content, oldOwner, envoyFacadeHelper);

                content.SetValue(ApplicationComponentSymbols.IsStartupApplication, false);
            }
        }
    }
}
