using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="BuildWaveform"/>, which <see cref="VIBaseViewModelProvider"/> registers. Written new (no
    /// part holds it): as <see cref="BuildWaveformNodeViewModel"/>, the view model of the other copy of the node, it draws
    /// the Build Waveform image.
    /// </summary>
    public class BuildWaveformViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="BuildWaveformViewModel"/>.
        /// </summary>
        public BuildWaveformViewModel(BuildWaveform model) : base(model)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BuildWaveform");
    }
}
