/*
 * Registers a process factory service for HostTargetKind processes, built from a
 * TargetFactorySoftwareFilter and the SoftwareKind the helper resolves; the Shared creation policy
 * keeps one builder instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// Exports component specific services to <see cref="HostTargetKind"/>.
    /// </summary>
    [ProcessServiceBuilder(DesktopNamespaceSchema.XmlNamespace)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class CommonTargetProcessFactoryServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            var softwareKinds = helper.GetKind<SoftwareKind>().ToEnumerable();
            // This registration is keyed to HostTargetKind alone, so no other kind gets this
            // factory from here.
            helper.RegisterService<IProcessFactoryService, HostTargetKind>(new ProcessFactoryService(new TargetFactorySoftwareFilter(), softwareKinds));
        }
    }
}
