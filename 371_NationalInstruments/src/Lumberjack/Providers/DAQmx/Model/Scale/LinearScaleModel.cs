namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Hmi.Core.SystemReflection;

/// <summary>
/// Defines a model for channel scale that performs a linear offset.
/// </summary>
public sealed class LinearScaleModel : LinearScaleApiModel
{
    /// <summary>
    /// Serialized element name; changing it breaks loading of existing project files.
    /// </summary>
    private const string LocalName = "LinearScaleModel";

    /// <summary>
    /// Private so instances come only through Create.
    /// </summary>
    private LinearScaleModel()
    {
    }

    /// <inheritdoc/>
    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);

    /// <inheritdoc/>
    public override double EffectiveYIntercept => this.YIntercept.Value;

    /// <inheritdoc/>
    public override double EffectiveSlope => this.Slope.Value;

    /// <summary>
    /// Gets the y-intercept property model for the linear scale model.
    /// </summary>
    public ZeroedYInterceptPropertyModel YIntercept => Components.OfType<ZeroedYInterceptPropertyModel>().SingleOrDefault();

    /// <summary>
    /// Gets the scale slope property model for the linear scale model.
    /// </summary>
    public SlopeScalePropertyModel Slope => Components.OfType<SlopeScalePropertyModel>().SingleOrDefault();

    /// <summary>
    /// Creates the linear scale model from the specified information.
    /// </summary>
    /// <param name="info">The creation information for the model.</param>
    /// <returns>The created model.</returns>
    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static LinearScaleModel Create(IElementCreateInfo info)
    {
        LinearScaleModel model = new LinearScaleModel();
        model.Initialize(info);

        return model;
    }

    /// <inheritdoc/>
    internal override void InitializeDefaults()
    {
        // Slope and YIntercept each look up a single component of their type, so each must be
        // added exactly once.
        AddComponent(SlopeScalePropertyModel.Create(ElementCreateInfo.ForNew));
        AddComponent(ZeroedYInterceptPropertyModel.Create(ElementCreateInfo.ForNew));
    }

    /// <inheritdoc/>
    protected override void CalibrateYIntercept(double newEffectiveYIntercept)
    {
        // Marks the intercept as zeroed, which presumably records the timestamp that
        // ZeroCalibrationDetails reports.
        this.YIntercept.SetYIntercept(newEffectiveYIntercept, updateZeroChannelTimestamp: true);
    }

    /// <inheritdoc/>
    internal override void RequestZeroCalibration()
    {
        // Only requests a mean measurement; the base later passes the mean to
        // CompleteCalibrationRequest, which sets the intercept.
        this.CalibrationRequestOperation = Model.CalibrationRequestOperation.Mean;
    }

    /// <summary>
    /// A new object is built on each read, so it always shows the current offset and units.
    /// </summary>
    internal CalibrationDetails ZeroCalibrationDetails => new CalibrationDetails(
        LocalizedStrings.Zero,
        LocalizedStrings.ChannelOffset,
        this.YIntercept.Value,
        this.ScaledUnits.ToAbbreviation(),
        this.YIntercept.LastZeroChannelTimestamp);

    /// <inheritdoc/>
    public override QueryResult<T> QueryService<T>()
    {
        if (typeof(T) == typeof(IDetailsProvider))
        {
            // Serves its own details provider; other services fall through to the base.
            return new QueryResult<T>(LinearScaleDetailsProvider.Instance as T);
        }

        return base.QueryService<T>();
    }
}
