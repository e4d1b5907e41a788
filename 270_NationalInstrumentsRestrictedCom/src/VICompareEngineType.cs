using System;
using System.ComponentModel.Composition;
using NationalInstruments.Comparison;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// The compare engine type of VIs: binds the VI definition type to the <see cref="VICompareEngine"/>.
    /// </summary>
    [Export(typeof(IDefinitionCompareEngineType))]
    [BindsToModelDefinitionType(VirtualInstrument.VIModelDefinitionType)]
    public class VICompareEngineType : IDefinitionCompareEngineType
    {
        private readonly Lazy<VICompareEngine> _definitionCompareEngine = new Lazy<VICompareEngine>();

        /// <summary>
        /// Returns the one engine of this type.
        /// </summary>
        public IDefinitionCompareEngine CreateDefinitionCompareEngine()
        {
            return _definitionCompareEngine.Value;
        }
    }
}
