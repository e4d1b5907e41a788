namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

/// <summary>Defines a model for a linear quadrature encoder scale.</summary>
public sealed class LinearQuadratureEncoderScaleModel : NoneScaleModelBase
{
    /// <summary>
    /// Serialized element name; the factory attribute and XmlElementName both use it, so renaming
    /// it breaks loading of saved project files.
    /// </summary>
    private const string LocalName = "LinearQuadratureEncoderScaleModel";

    /// <summary>
    /// Private so instances come only through Create, which runs Initialize.
    /// </summary>
    private LinearQuadratureEncoderScaleModel()
    {
    }

    /// <inheritdoc/>
    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);

    /// <summary>
    /// Gets the distance per pulse property component for this quadrature encoder scale model.
    /// </summary>
    public DistancePerPulseScalePropertyModel DistancePerPulse => Components.OfType<DistancePerPulseScalePropertyModel>().SingleOrDefault();

    /// <summary>
    /// Creates the linear quadrature encoder scale model from the specified information.
    /// </summary>
    /// <param name="info">The creation information for the model.</param>
    /// <returns>The created model.</returns>
    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static LinearQuadratureEncoderScaleModel Create(IElementCreateInfo info)
    {
        LinearQuadratureEncoderScaleModel model = new LinearQuadratureEncoderScaleModel();
        // Initialize either loads saved components or, for a new element, presumably calls
        // InitializeDefaults; the model is unusable before this call.
        model.Initialize(info);

        return model;
    }

    /// <inheritdoc/>
    internal override void InitializeDefaults()
    {
        // Only component of this scale; DistancePerPulse returns null until it is added, since
        // SingleOrDefault finds nothing.
        AddComponent(DistancePerPulseScalePropertyModel.Create(ElementCreateInfo.ForNew));
    }

    /// <inheritdoc/>
    public override QueryResult<T> QueryService<T>()
    {
        // Serves its own details provider; every other service request falls through to the base.
        if (typeof(T) == typeof(IDetailsProvider))
        {
            return new QueryResult<T>(LinearQuadratureEncoderScaleDetailsProvider.Instance as T);
        }

        return base.QueryService<T>();
    }
}
