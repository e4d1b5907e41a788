using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Sensor Power excitation model.
    /// </summary>
    public class SensorPowerExcitationModel : ExcitationApiModel
    {
        /// <summary>
        /// Local name.
        /// </summary>
        private const string LocalName = "SensorPowerExcitationModel";

        /// <summary>
        /// Only None and Internal have entries. Any other ExcitationSource is reported in the metadata
        /// by its name.
        /// </summary>
        private static readonly IReadOnlyDictionary<ExcitationSource, string> _excitationSourceToSensorPowerStrings = new Dictionary<ExcitationSource, string>
        {
            { ExcitationSource.None, LocalizedStrings.SensorPowerDisabled },
            { ExcitationSource.Internal, LocalizedStrings.SensorPowerEnabled },
        };

        /// <summary>
        /// Empty constructor required by SourceModel for deserialization.
        /// </summary>
        private SensorPowerExcitationModel() : base()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, DAQmx.Model.Constants.XmlNamespace);

        /// <inheritdoc />
        public override IEnumerable<ExcitationSource> SupportedExcitationSources =>
            ExcitationTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedSensorPowerExcitationSources);

        /// <inheritdoc />
        public override IEnumerable<double> SupportedInternalExcitationValues => Datasheet.SupportedInternalSensorPowerExcitationValues;

        /// <inheritdoc />
        public override Unit ExcitationUnits => Unit.Volts;

        [XmlParserFactoryMethod(LocalName, DAQmx.Model.Constants.XmlNamespace)]
        public static new ExcitationApiModel Create(IElementCreateInfo info)
        {
            SensorPowerExcitationModel ret = new SensorPowerExcitationModel();
            ret.Initialize(info);
            return ret;
        }

        /// <inheritdoc />
        internal override void InitializeDefaults()
        {
            // The default is power off with a value of 0. Datasheet defaults are not used.
            ExcitationSource = ExcitationSource.None;
            ExcitationValue = 0d;
        }

        /// <inheritdoc />
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
            // for PowerSensor looking excitation models, we must always set these 3 properties, otherwise if the user has 
            // changed any of these after the initial setup we will not update the properties in DAQmx
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource excitationSource = 
                ExcitationTypeConverter.ConvertValueToDriver(ExcitationSource);
            // All three properties are written on every configure. Skipping an unchanged one would
            // leave a stale value in the driver after the user edits it. Excitation is always
            // voltage here.
            task.SetAIExcitSrc(nameToAssignToChannel, excitationSource);
            task.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent.Voltage);
            task.SetAIExcitVal(nameToAssignToChannel, ExcitationValue);
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var items = new List<IMetadataItem>();

                var propertyName = MetadataItemNames_LanguageInvariant.SensorPowerConfiguration;
                // Sources other than None or Internal fall back to the source name.
                string value;
                if (!_excitationSourceToSensorPowerStrings.TryGetValue(ExcitationSource, out value))
                {
                    value = ExcitationSource.ToString();
                }
                var valriTor = value.GetValriTor();
                items.Add(new MetadataItem(propertyName, value, valriTor));

                // The value is reported only while power comes from the Internal source.
                if (ExcitationSource == ExcitationSource.Internal)
                {
                    items.Add(MetadataItem.FromPropertySymbol(this, ExcitationModel.ExcitationValueSymbol, MetadataItemNames_LanguageInvariant.SensorPowerValue));
                }

                return items;
            }
        }
    }
}
