// Written new: declared nowhere in the tree; DigitalAxis implements it; DigitalSampleMapper reads its axis through it.
using NationalInstruments.Controls.Data.Internal;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The digital axis as its sample mapper sees it.
    /// </summary>
    internal interface IDigitalAxis
    {
        double ScreenOffset { get; set; }
        DigitalAxisScaleModes ScaleMode { get; }
        double ScaleFactor { get; set; }
        bool HasGraphParent { get; }
        double PlotAreaHeight { get; }
        int ActivePlotCount { get; }
        int AllPlotsCount { get; }
        object GraphParentForDebugging { get; }
        DigitalAxisScreenSizes GetScreenSizes();
        DigitalPlotInfo GetDigitalPlotInfo(int index);
        void ApplyScreenSizes(double screenOffset, DigitalAxisScreenSizes sizes);
        void SetDigitalPlotSignalCount(int index, int signalCount);
    }
}
