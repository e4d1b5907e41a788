/*
 * Base for properties that hold a value per pulse and its unit, stored as dynamic properties with
 * defaults of 0.001 and an empty unit. Subclasses name the single metadata item that publishes the
 * value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public abstract class ValuePerPulsePropertyModel : PropertyModel
    {
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<ValuePerPulsePropertyModel>(ValueName, 0.001);
        public static readonly PropertySymbol UnitSymbol = ExposePropertySymbol<ValuePerPulsePropertyModel>(UnitName, string.Empty);

        public const string ValueName = "ValuePerPulse";
        public const string UnitName = "ValuePerPulseUnit";

        /// <summary>
        /// Only the value is listed, so a change to Unit does not signal that the metadata items
        /// changed.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new ReadOnlyCollection<string>(new List<string>() { ValueName });
        protected abstract string ValuePerPulseMetadataName { get; }

        public double Value
        {
            get { return ImmediateValueOrDefault<double>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        public string Unit
        {
            get { return ImmediateValueOrDefault<string>(UnitSymbol); }
            set { SetOrReplaceImmediateValue(UnitSymbol, value); }
        }

        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get { return _propertiesCausingMetadataItemsChange; }
        }

        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // A new list is built on each read, holding one item named by the subclass with
                // the current value.
                return new List<IMetadataItem>() { new MetadataItem(ValuePerPulseMetadataName, Value, SolvaNia.Double) };
            }
        }

        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            // The conversion delegate receives the current value, and its result replaces it; the
            // unit is left unchanged.
            Value = convertValue(Value);
        }
    }
}
