using NationalInstruments.Core;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MultirateDiagram.SystemModel
{
    /// <summary>
    /// Factory class for the DSP Diagram's Name Scoping Info Service
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    internal class DspDiagramNameScopingInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service instance through the host.
            return Host.CreateInstance<DspDiagramNameScopingInfoService>();
        }

        /// <summary>
        /// The name scoping service class.
        /// Uses the base class implementation except for the document language name.
        /// </summary>
        private class DspDiagramNameScopingInfoService : FpgaNameScopingInfoServiceBase
        {
            /// <inheritdoc />
            public override string DocumentLanguageName
            {
                // Only the language name differs from the FPGA base. It reuses the document's MOC
                // identifier, the same value the editor resources publish under
                // MocResourceNames.MocIdentifier.
                get { return DspDiagram.DspDiagramMocIdentifier; }
            }
        }
    }
}
