using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Provides the connectivity services for a source model element. This services are added to the source model targeted. In this
    /// instance the connectivity provider is added for common processes within the target framework.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ConnectivityProviderServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Targets and chassis get separate services; the chassis one reports connected
            // descendants.
            helper.RegisterService<IConnectivityService, TargetKind>(new TargetConnectivityService());
            helper.RegisterService<IConnectivityService, ChassisKind>(new ChassisConnectivityService());
        }
    }
}
