namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;

/// <summary>
/// Defines a model for a resettable initial value property.
/// </summary>
public class ResettableInitialValueScalePropertyModel : PropertyModel
{
    /// <summary>
    /// Serialized element name; subclasses override XmlElementName with their own.
    /// </summary>
    private const string LocalName = "ResettableInitialValuePropertyModel";

    /// <summary>
    /// The name of the value property.
    /// </summary>
    public const string ValueName = "InitialValue";

    /// <summary>
    /// The name of the reset value counter property.
    /// </summary>
    public const string ResetValueCountName = "ResetValueCount";

    /// <summary>
    /// The property symbol for the default value.
    /// </summary>
    public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<ResettableInitialValueScalePropertyModel>(ValueName, 0d);

    /// <summary>
    /// The property symbol for the reset value count.
    /// </summary>
    public static readonly PropertySymbol ResetValueCountSymbol = ExposeNonPersistedPropertySymbol<ResettableInitialValueScalePropertyModel>(ResetValueCountName, 0);

    private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new string[]
    {
        ValueName,
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="ResettableInitialValueScalePropertyModel"/> class.
    /// </summary>
    public ResettableInitialValueScalePropertyModel()
    {
    }

    /// <inheritdoc/>
    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);

    /// <summary>
    /// Creates the channel property model from the specified information.
    /// </summary>
    /// <param name="info">The creation information for the model.</param>
    /// <returns>The created model.</returns>
    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static ResettableInitialValueScalePropertyModel Create(IElementCreateInfo info)
    {
        var model = new ResettableInitialValueScalePropertyModel();
        model.Initialize(info);

        return model;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value for channels using this model.</value>
    public double Value
    {
        get => ImmediateValueOrDefault<double>(ValueSymbol);
        set => SetOrReplaceImmediateValue(ValueSymbol, value);
    }

    /// <summary>
    /// Gets or sets the reset value count.
    /// </summary>
    /// <value>Value used to detect when the initial value is updated by the UI.</value>
    private int ResetValueCount
    {
        get => ImmediateValueOrDefault<int>(ResetValueCountSymbol);
        // Not saved; it only records that a change happened.
        set => SetOrReplaceImmediateValue(ResetValueCountSymbol, value);
    }

    /// <summary>
    /// Request a reset of the initial value.
    /// </summary>
    public void RequestReset()
    {
        // Signals a reset by changing the property; the count itself has no meaning, only the fact
        // that it changed.
        ResetValueCount++;
    }

    /// <summary>
    /// Gets the properties causing metadata item change.
    /// </summary>
    public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

    /// <summary>
    /// Gets the metadata items.
    /// </summary>
    public sealed override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>
    {
        new MetadataItem(InitialValueMetadataName, Value, NationalInstruments.DataTypes.SolvaNia.Double),
    };

    /// <summary>
    /// Gets the metadata item name for the initial value.
    /// </summary>
    protected virtual string InitialValueMetadataName => MetadataItemNames_LanguageInvariant.InitialValue;

    /// <summary>
    /// Update values for new physical unit.
    /// </summary>
    /// <param name="convertValue">Converts a value to the new physical unit.</param>
    public sealed override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
    {
        // The initial value carries physical units, so it is converted in place when those units
        // change.
        Value = convertValue(Value);
    }
}
