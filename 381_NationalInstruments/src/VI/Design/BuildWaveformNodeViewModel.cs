/*
 * Wraps a BuildWaveformNode model in the shared NodeViewModel diagram behaviour; the only thing it
 * adds is the foreground resource that supplies the image drawn on the node.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Diagram;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class BuildWaveformNodeViewModel : NodeViewModel
    {
        public BuildWaveformNodeViewModel(BuildWaveformNode model)
            : base(model)
        {
        }

        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BuildWaveform");
    }
}
