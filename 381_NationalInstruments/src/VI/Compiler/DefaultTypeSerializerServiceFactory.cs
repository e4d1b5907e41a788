/*
 * Registers an envoy service factory that supplies an ITargetTypeSerializer for envoys bound to
 * the two named model definition types. Each request is served by a DefaultTypeSerializerService
 * built on the factory's Host.
 */
namespace NationalInstruments.VI.Compiler {
    #region Using Directives

    using System.ComponentModel.Composition;
    using NationalInstruments;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Search;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;

    #endregion

    #region DefaultTypeSerializerServiceFactory 

    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ITargetTypeSerializer))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    public class DefaultTypeSerializerServiceFactory : EnvoyServiceFactory {
        protected override EnvoyService CreateService() {
            // Each call builds a new service instance; the only thing the instances share is the
            // Host.
            return new DefaultTypeSerializerService(Host);
        }
    }

    #endregion
}
