/*
 * Gives waveform graphs the XY graph action list unchanged; the class only restricts TControl to
 * IWaveformGraph.
 */
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class WaveformGraphDesignerActionList<TControl, TService> : XYGraphDesignerActionList<TControl, TService>
        where TControl : class, IWaveformGraph
        where TService : IDesignerActionServiceProvider
    {
        public WaveformGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }
    }
}
