/*
 * Base for scale models that leave values unchanged: forward and reverse scaling return the input,
 * calibration results are discarded, and nothing is written to the scale configuration.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

/// <summary>
/// Base model for None scale configurations.
/// </summary>
public abstract class NoneScaleModelBase : ScaleModel
{
    /// <inheritdoc/>
    protected sealed override void CompleteCalibrationRequest(double result)
    {
    }

    /// <inheritdoc/>
    public sealed override double ApplyScale(double value)
    {
        // Identity mapping, so 5 stays 5, and NaN or infinity passes through too.
        return value;
    }

    /// <inheritdoc/>
    public sealed override double ReverseScale(double value)
    {
        // Also identity, so reversing always undoes ApplyScale exactly.
        return value;
    }

    /// <summary>
    /// Writes nothing to the builder for this channel alias.
    /// </summary>
    internal sealed override void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string unscaledChannelAlias, Unit electricalUnits, IUnits physicalUnits)
    {
    }
}
