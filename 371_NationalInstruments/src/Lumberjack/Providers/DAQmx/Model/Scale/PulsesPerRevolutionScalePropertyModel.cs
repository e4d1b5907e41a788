namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.Resources;

/// <summary>
/// Pulses per revolution for rotary encoders, stored as uint and converted to a per-pulse amount in
/// position units.
/// </summary>
public class PulsesPerRevolutionScalePropertyModel : PropertyModel
{
    private const string LocalName = "PulsesPerRevolutionScalePropertyModel";

    public const string ValueName = "PulsesPerRevolution";

    /// <summary>
    /// Defines the value property symbol.
    /// </summary>
    public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<PulsesPerRevolutionScalePropertyModel>(ValueName, 24U);

    /// <summary>
    /// Editing the value must refresh MetadataItems.
    /// </summary>
    private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new string[]
    {
        ValueName
    };

    private PulsesPerRevolutionScalePropertyModel()
    {
    }

    public override XName XmlElementName => XName.Get(LocalName, Namespaces.ModelNamespace);
    
    /// <summary>
    ///     The value for channels using this model.
    /// </summary>
    public uint Value
    {
        get => ImmediateValueOrDefault<uint>(ValueSymbol);
        set => SetOrReplaceImmediateValue(ValueSymbol, value);
    }

    public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

    /// <summary>
    /// Emitted as Int32 although stored as uint, so values above int.MaxValue do not fit that type.
    /// </summary>
    public override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>
    {
        new MetadataItem(MetadataItemNames_LanguageInvariant.PulsesPerRevolution, Value, NationalInstruments.DataTypes.SolvaNia.Int32)
    };

    [XmlParserFactoryMethod(LocalName, Namespaces.ModelNamespace)]
    public static PulsesPerRevolutionScalePropertyModel Create(IElementCreateInfo info)
    {
        var model = new PulsesPerRevolutionScalePropertyModel();
        model.Initialize(info);

        return model;
    }

    public double GetUnitPerPulse(Unit physicalUnits)
    {
        // First of all, since PulsesPerRevolution is the TBPE, we need to convert the physical units to position units.
        var positionUnits = this.GetPositionUnits(physicalUnits);

        // Example: 1024 pulses gives 1/1024 revolution per pulse. A Value of 0 gives infinity.
        var baseRevolutionsPerPulse = 1.0 / Value;

        // Example: 1/1024 revolution converted to degrees gives 360/1024, about 0.35 degree per
        // pulse.
        var velocityPulsePerPositionPosition = AngleUnitConverter.Instance.Convert(Unit.Revolutions, positionUnits, baseRevolutionsPerPulse);
        
        // There's a special case where we need to multiply by 60 because the convert function stopped working in the new version of CBS. 
        // Even though this case should never appear because we are not expected to call this function with position units.
        if (physicalUnits == Unit.RevolutionsPerMinute)
        {
            // For revolutionsPerMinute the result is scaled by 60 after conversion.
            velocityPulsePerPositionPosition = velocityPulsePerPositionPosition * 60;
        }

        return velocityPulsePerPositionPosition;
    }

    private Unit GetPositionUnits(Unit unit)
    {
        // Velocity units map to their position unit; any other unit is treated as a position unit
        // already.
        switch (unit)
        {
            case Unit.RevolutionsPerMinute:
                return Unit.Revolutions;
            case Unit.DegreesPerSecond:
                return Unit.AngleDegrees;
            case Unit.RadiansPerSecond:
                return Unit.Radians;
            default:
                return unit;
        }
    }

    /// <summary>
    /// Left empty because a pulse count does not depend on the physical unit.
    /// </summary>
    public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
    {
    }
}
