/*
 * Resettable initial value property that saves under its own XML element name and labels its
 * metadata as the initial position. Storage, reset requests and unit conversion all come from the
 * base class.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

public class ResettableInitialPositionScalePropertyModel : ResettableInitialValueScalePropertyModel
{
    /// <summary>
    /// Shared by XmlElementName and the parser factory attribute, so elements saved under this name
    /// load back as this subclass.
    /// </summary>
    private const string LocalName = "ResettableInitialPositionPropertyModel";

    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);

    /// <summary>
    /// The sealed base MetadataItems reads this name to label the value.
    /// </summary>
    protected override string InitialValueMetadataName => MetadataItemNames_LanguageInvariant.InitialPosition;

    /// <summary>
    /// Creates the channel property model from the specified information.
    /// </summary>
    /// <param name="info">The creation information for the model.</param>
    /// <returns>The created model.</returns>
    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static new ResettableInitialPositionScalePropertyModel Create(IElementCreateInfo info)
    {
        // Builds the subclass directly; the hiding Create is the factory registered for this
        // element name.
        var model = new ResettableInitialPositionScalePropertyModel();
        model.Initialize(info);

        return model;
    }
}
