/*
 * Exports, via MEF, a compare engine factory bound to clock-driven logic definitions, which reuses
 * the VI compare engine.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Restricted.Comparison.VICompare;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.CdlCompare
{
    [Export(typeof(IDefinitionCompareEngineType))]
    [BindsToModelDefinitionType("NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic")]
    public class ClockDrivenLogicCompareEngineType : IDefinitionCompareEngineType
    {
        public IDefinitionCompareEngine CreateDefinitionCompareEngine()
        {
            // Built on the first call with its parameterless constructor; later calls get that
            // same instance.
            return _definitionCompareEngine.Value;
        }
        private readonly Lazy<VICompareEngine> _definitionCompareEngine = new Lazy<VICompareEngine>();
    }
}
