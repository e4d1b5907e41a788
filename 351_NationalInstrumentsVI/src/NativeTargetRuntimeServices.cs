/*
 * Sets up native dialog support when NativeTarget runtime services are created for a VI envoy. The
 * factory is exported through MEF, bound to the VirtualInstrument model definition type and marked
 * BindOnTargeted. It builds the service with the host's dispatcher, and the service constructor
 * installs a NativeDialogHelper only when no helper is registered yet.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.VI
{
    /// <summary>
    /// Represents NativeTarget Runtime hosting services.
    /// </summary>
    public class NativeTargetRuntimeServices : EnvoyService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeTargetRuntimeServices"/> class.
        /// </summary>
        /// <param name="uiDispatcher">The user interface dispatcher</param>
        public NativeTargetRuntimeServices(PlatformDispatcher uiDispatcher)
        {
            // Because of this null check, only the first service constructed installs a helper,
            // and services created later leave the existing one in place.
            if (NativeDialogSupport.GetNativeDialogHelper() == null)
            {
                NativeDialogSupport.SetNativeDialogHelper(new NativeDialogHelper(uiDispatcher));
            }
        }
    }

    [ExportEnvoyServiceFactoryAttribute(typeof(NativeTargetRuntimeServices))]
    [PartMetadata("ExportIdentifier", "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    public class NativeTargetRuntimeServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new NativeTargetRuntimeServices(Host.Dispatcher);
        }
    }
}
