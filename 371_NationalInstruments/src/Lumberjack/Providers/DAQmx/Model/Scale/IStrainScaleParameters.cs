/*
 * Groups the eight values a strain scale needs; their order and types match the parameters of the
 * native strain and volts conversions.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    public interface IStrainScaleParameters
    {
        int BridgeType { get; }

        double PoissonRatio { get; }

        double GageResistance { get; }

        double LeadResistance { get; }

        double InitialVoltage { get; }

        double GageFactor { get; }

        double ShuntCalibrationGainAdjust { get; }

        double ExcitationVoltage { get; }
    }
}
