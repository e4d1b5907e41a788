using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for <see cref="NationalInstruments.VI.SourceModel.BuildWaveformNode"/>
    /// </summary>
    public class BuildWaveformNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Intializes a new instance of <see cref="BuildWaveformNodeViewModel"/>.
        /// </summary>
        public BuildWaveformNodeViewModel(BuildWaveformNode model) : base(model)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BuildWaveform");
    }
}
