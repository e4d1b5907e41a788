using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.Interfaces
{
    /// <summary>
    /// The DDS (direct digital synthesizer) IP node as its DFIR node and its configuration dialog read and set it.
    /// </summary>
    public interface IXilinxDDS
    {
        string ConfigurationDialogTitle { get; }

        double DesignClockFrequency { get; }

        bool EnableFixedPointConfigDialogOptions { get; }

        ITransactedMinMaxProperty<double> FrequencyResolution { get; }

        ITransactedMinMaxProperty<double> PhaseIncrement { get; }

        ITransactedMinMaxProperty<double> PhaseOffset { get; }

        uint PhaseWidth { get; }

        bool IsPhaseIncrementConstant { get; }

        void SetIsPhaseIncrementConstant(bool isPhaseIncrementConstant);

        ITclResultCache TclResultCache { get; }
    }
}
