/*
 * Exported through MEF and bound to DspDiagramModel definitions, so DSP diagrams are compared with
 * MrdCompareEngine.
 */
using NationalInstruments.Comparison;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.MrdCompare
{
    /// <summary>
    /// Provides the compare engine for DSP diagrams.
    /// </summary>
    [Export(typeof(IDefinitionCompareEngineType))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class MrdCompareEngineType : IDefinitionCompareEngineType
    {
        private IDefinitionCompareEngine _compareEngine;
        public IDefinitionCompareEngine CreateDefinitionCompareEngine()
        {
            // The engine is created on the first call, and every later call returns that same
            // instance.
            if(_compareEngine == null)
            {
                _compareEngine = new MrdCompareEngine();
            }
            return _compareEngine;
        }
    }
}
