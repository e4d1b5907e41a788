/*
 * Composition-exported factory that binds the VI execution service to virtual instrument model
 * definitions. It creates the service through the host and keeps all members preserved.
 */
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Creates an instance of <see cref="VIExecutionService"/>
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IExecutionService))]
    [ProvidedInterface(typeof(ILockDocument))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    public sealed class VIExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // The instance comes from the host's CreateInstance rather than a direct constructor
            // call.
            return Host.CreateInstance<VIExecutionService>();
        }
    }
}
