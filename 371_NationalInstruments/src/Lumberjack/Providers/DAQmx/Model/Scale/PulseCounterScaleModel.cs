namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using System.Linq;
using System.Xml.Linq;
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
/// Defines a model for channel scale that sums the channel value for each cycle.
/// </summary>
public sealed class PulseCounterScaleModel : LinearScaleApiModel
{
    /// <summary>
    /// Serialized element name, shared by the factory attribute and XmlElementName.
    /// </summary>
    private const string LocalName = "PulseCounterScaleModel";

    /// <summary>
    /// Private so instances come only through Create.
    /// </summary>
    private PulseCounterScaleModel()
    {
    }

    /// <inheritdoc/>
    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);

    /// <summary>
    /// Gets the initial count model for the total count scale model.
    /// </summary>
    public ResettableInitialValueScalePropertyModel InitialCount => Components.OfType<ResettableInitialValueScalePropertyModel>().SingleOrDefault();

    /// <summary>
    /// Gets the increment per pulse property model for the pulse counter scale model.
    /// </summary>
    public IncrementPerPulseScalePropertyModel IncrementPerPulse => Components.OfType<IncrementPerPulseScalePropertyModel>().SingleOrDefault();

    /// <inheritdoc/>
    public override double EffectiveSlope => this.IncrementPerPulse.Value;

    /// <inheritdoc/>
    public override double EffectiveYIntercept => 0;

    /// <inheritdoc/>
    internal override void InitializeDefaults()
    {
        // Both components are looked up with SingleOrDefault; InitialCount is stored here but is
        // not used by the scaling math in this class.
        AddComponent(IncrementPerPulseScalePropertyModel.Create(ElementCreateInfo.ForNew));
        AddComponent(ResettableInitialValueScalePropertyModel.Create(ElementCreateInfo.ForNew));
    }

    /// <summary>
    /// Creates the pulse counter model from the specified information.
    /// </summary>
    /// <param name="info">The creation information for the model.</param>
    /// <returns>The created model.</returns>
    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static PulseCounterScaleModel Create(IElementCreateInfo info)
    {
        PulseCounterScaleModel model = new PulseCounterScaleModel();
        model.Initialize(info);

        return model;
    }

    /// <inheritdoc/>
    protected override void CalibrateYIntercept(double newEffectiveYIntercept)
    {
        // Y-intercept for total counts is always 0, ignoring calibration.
    }

    /// <inheritdoc/>
    public override QueryResult<T> QueryService<T>()
    {
        if (typeof(T) == typeof(IDetailsProvider))
        {
            // Serves the counter's own details provider; other services fall through to the base.
            return new QueryResult<T>(PulseCounterScaleDetailsProvider.Instance as T);
        }

        return base.QueryService<T>();
    }
}
