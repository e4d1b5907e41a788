using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Creates the compiler service for the Multirate DSP MOC (dspMoc).
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword(@"NationalInstruments.LabVIEW.DspDiagram.DspMoc")]
    [BindOnTargeted]
    public sealed class DspDiagramCompilerServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc/>>
        protected override EnvoyService CreateService()
        {
            // The service is created through Host rather than with new. Its plugin is built later,
            // in the MEF imports-satisfied callback.
            return Host.CreateInstance<DspDiagramMocCompilerService>();
        }
    }

    /// <summary>
    /// This class represents the compiler service for the Multirate DSP MOC.
    /// </summary>
    public sealed class DspDiagramMocCompilerService : CompilerService, IPartImportsSatisfiedNotification, IDspDiagramMocPluginReflector
    {
        /// <summary>
        /// Gets the single DspDiagram MOC plugin (there is only one).
        /// </summary>
        public DspDiagramMocPlugin DspDiagramMocPlugin { get; private set; }

        /// <inheritdoc/>>
        protected override MocPlugin MocPlugin
        {
            // Null until OnImportsSatisfied has run.
            get { return DspDiagramMocPlugin; }
        }

        /// <inheritdoc/>>
        public void OnImportsSatisfied()
        {
            // The plugin is built only here, after imports are satisfied, and receives both the
            // Host and this service.
            DspDiagramMocPlugin = new DspDiagramMocPlugin(Host, this);
        }
    }
}
