// Written new: declared nowhere in the tree; DigitalSampleMapper's calculator implements it.
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The calculations of a digital sample mapper for one plot-area height and screen offset.
    /// </summary>
    public interface IDigitalSampleMapperCalculator
    {
        double PlotAreaHeight { get; }
        double ScreenOffset { get; }
        double Map(DigitalSample value);
        double Map(DigitalSample value, int plotIndex);
        double Map(DigitalSample value, int plotIndex, int stateIndex);
        bool TryInverseMap(double relativeValue, out DigitalSample value);
    }
}
