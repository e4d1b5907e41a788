/*
 * Registers search configuration for system model element kinds. Build hands the process service
 * helper one SystemModelSearchableConfigurer per kind: hardware, software, clock, connector and
 * I/O port kinds each get their own configurer, and the base Kind gets two. The attributes make
 * this a process service builder for three system model namespaces, created once and shared.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Collections;
using NationalInstruments.ComponentModel;
using NationalInstruments.Restricted.Common;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Dependencies;
using NationalInstruments.SourceModel.Dependencies.Persistence;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Registers the searchable configurers for the kinds of the system model.
    /// </summary>
    [NationalInstruments.SourceModel.ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/SystemModelCore")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SystemModelSearchableConfigurerBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each call keys the SystemModelSearchableConfigurer service by the kind type given as
            // the second type argument.
            helper.RegisterService<SystemModelSearchableConfigurer, HardwareKind>(new HardwareSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, SoftwareKind>(new SoftwareSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, ClockKind>(new ClockSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, ConnectorKind>(new ConnectorSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, IOPortKind>(new IoSearchableConfigurer());
            // The base Kind is registered twice, first with the default configurer and then with
            // the display configurer, in that order.
            helper.RegisterService<SystemModelSearchableConfigurer, Kind>(new DefaultSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, Kind>(new SearchableDisplayConfigurer());
        }
    }
}
