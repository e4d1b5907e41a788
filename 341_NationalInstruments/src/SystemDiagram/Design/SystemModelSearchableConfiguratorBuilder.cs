using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A header-based process service builder for registering various non-configurable searchable configurator process services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/SystemModelCore")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class SystemModelSearchableConfiguratorBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each hardware, software and connector kind gets its own configurator, so searches on
            // those models use its settings instead of the general ones below.
            helper.RegisterService<SystemModelSearchableConfigurator, HardwareKind>(new HardwareSearchableConfigurator());
            helper.RegisterService<SystemModelSearchableConfigurator, SoftwareKind>(new SoftwareSearchableConfigurator());
            helper.RegisterService<SystemModelSearchableConfigurator, ConnectorKind>(new ConnectorSearchableConfigurator());

            // The default and display configurators should work for all other models that don't require special support.
            helper.RegisterService<SystemModelSearchableConfigurator, Kind>(new DefaultSearchableConfigurator());
            // A second configurator is registered for the base Kind alongside the default one, so
            // ordinary models get both sets of search settings.
            helper.RegisterService<SystemModelSearchableConfigurator, Kind>(new SearchableDisplayConfigurator());
        }
    }
}
