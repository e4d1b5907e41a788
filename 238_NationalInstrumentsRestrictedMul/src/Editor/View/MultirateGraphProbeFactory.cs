using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.View
{
    /// <summary>
    /// Probe factory that shows graph probes for multirate diagrams.
    /// </summary>
    [ExportProbeFactory(MultirateGraphProbeFactoryIdentifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class MultirateGraphProbeFactory : MiniGraphProbeFactory
    {
        /// <summary>
        /// The identifier this probe factory is exported under.
        /// </summary>
        public const string MultirateGraphProbeFactoryIdentifier = "MultirateGraphProbeFactory";
    }
}
