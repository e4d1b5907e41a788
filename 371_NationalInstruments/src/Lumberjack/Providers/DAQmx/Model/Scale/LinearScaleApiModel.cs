namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using System;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

/// <summary>Defines a model for channel scales which perform linear scaling.</summary>
public abstract class LinearScaleApiModel : ScaleModel
{
    /// <summary>
    /// The error category for zero slope errors.
    /// </summary>
    internal static readonly string ZeroSlopeErrorCategory = "DAQLinearScaleZeroSlopeErrorCategory";

    /// <summary>Gets the y-intercept value to be used in the linear conversion.</summary>
    /// <value>The y-intercept value to use for the linear conversion.</value>
    public abstract double EffectiveYIntercept { get; }

    /// <summary>Gets the slope value to be used in the linear conversion.</summary>
    /// <value>The slope value to use for the linear conversion.</value>
    public abstract double EffectiveSlope { get; }

    /// <inheritdoc/>
    protected sealed override void CompleteCalibrationRequest(double result)
    {
        // calculate new y-intercept such that the offset measurement result is measured as 0 (after scaling)
        var newEffectiveYIntercept = -this.EffectiveSlope * result;
        // Example: slope 2 and a mean offset reading of 0.5 give an intercept of -1, so 2 * 0.5 -
        // 1 = 0.
        this.CalibrateYIntercept(newEffectiveYIntercept);
    }

    /// <summary>
    /// Applies scaling to the specified value.
    /// </summary>
    /// <param name="value">The value to apply scale to.</param>
    /// <returns>The value after the scale conversion has been performed.</returns>
    public sealed override double ApplyScale(double value)
    {
        var result = (value * this.EffectiveSlope) + this.EffectiveYIntercept;
        // A NaN result, such as one from an infinite slope times zero, falls back to the raw value
        // so the display never shows NaN.
        return double.IsNaN(result) ? value : result;
    }

    /// <summary>
    /// Reverse scales the specified value.
    /// </summary>
    /// <param name="value">The value to reverse apply scale to.</param>
    /// <returns>The value after the scale conversion has been performed.</returns>
    public sealed override double ReverseScale(double value)
    {
        // A zero slope divides to infinity, or to NaN when the value equals the offset; only the
        // NaN case falls back to the raw value.
        var result = ApplyReverseLinearScale(value, this.EffectiveSlope, this.EffectiveYIntercept);
        return double.IsNaN(result) ? value : result;
    }

    /// <summary>
    /// Computes the reverse scale.
    /// </summary>
    /// <param name="value">The value to reverse apply scale to.</param>
    /// <param name="slope">The linear slope.</param>
    /// <param name="offset">The linear offset.</param>
    /// <returns>The value after the scale conversion has been performed.</returns>
    public static double ApplyReverseLinearScale(double value, double slope, double offset)
    {
        // Inverse of ApplyScale. Example: slope 2 and offset -1 map 3 back to (3 + 1) / 2 = 2. No
        // guard is applied, so slope 0 gives infinity or NaN.
        return (value - offset) / slope;
    }

    /// <inheritdoc/>
    internal sealed override void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string unscaledChannelAlias, Unit electricalUnits, IUnits physicalUnits)
    {
        double slope = this.EffectiveSlope;
        // The hardware configuration receives a finite slope; the invalid setting is reported
        // separately by SetConfigurationErrorIfNeeded.
        if (double.IsNaN(this.EffectiveSlope) || double.IsInfinity(this.EffectiveSlope))
        {
            slope = 0;
        }

        configurationBuilder.ConfigureLinearScale(unscaledChannelAlias, slope, this.EffectiveYIntercept);
    }

    internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
    {
        var errorSet = base.SetConfigurationErrorIfNeeded(originatingSource, context);
        // NaN, infinity and zero all make the scale non-invertible, so each is reported as a
        // zero-slope error while keeping any error the base already set.
        if (double.IsNaN(this.EffectiveSlope) || double.IsInfinity(this.EffectiveSlope) || this.EffectiveSlope.Equals(0))
        {
            context.ReportMessage(originatingSource, ZeroSlopeErrorCategory, originatingSource, 0, LocalizedStrings.ZeroSlopeErrorMessage, MessageSeverity.Error, nameof(this.SetConfigurationErrorIfNeeded));
            errorSet = true;
        }

        return errorSet;
    }

    /// <summary>
    /// Calibrates the y-intercept to the specified value.
    /// </summary>
    /// <param name="newEffectiveYIntercept">The new effective (scaled) y-intercept value..</param>
    protected abstract void CalibrateYIntercept(double newEffectiveYIntercept);
}
