using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Base class of all sensor models.
    /// </summary>
    public abstract class SensorModel : ConfigurationModel
    {
        /// <summary>
        /// The sensor specification the sensor was set up from.
        /// </summary>
        public string DefaultSpec { get; set; }

        /// <summary>
        /// The name of the <see cref="Properties"/> property.
        /// </summary>
        public const string PropertiesName = "Properties";

        /// <summary>
        /// The name of the <see cref="UserSerialNumber"/> property.
        /// </summary>
        public const string UserSerialNumberName = "UserSerialNumber";

        /// <summary>
        /// The name of the <see cref="Notes"/> property.
        /// </summary>
        public const string NotesName = "Notes";

        /// <summary>
        /// The name of the <see cref="TedsProperties"/> property.
        /// </summary>
        public const string TedsPropertiesName = "TedsProperties";
        
        /// <summary>
        /// The name of the <see cref="IsCreatedFromTeds"/> property.
        /// </summary>
        public const string IsCreatedFromTedsName = "IsCreatedFromTeds";

        /// <summary>
        /// Exposes the <see cref="Properties"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol PropertiesSymbol = ExposePropertySymbol<SensorModel>(PropertiesName, string.Empty);

        /// <summary>
        /// Exposes the <see cref="UserSerialNumber"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol UserSerialNumberSymbol = ExposePropertySymbol<SensorModel>(UserSerialNumberName, string.Empty);

        /// <summary>
        /// Exposes the <see cref="Notes"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol NotesSymbol = ExposePropertySymbol<SensorModel>(NotesName, string.Empty);

        /// <summary>
        /// Exposes the <see cref="TedsProperties"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol TedsPropertiesSymbol = ExposePropertySymbol<SensorModel>(TedsPropertiesName, string.Empty);

        /// <summary>
        /// Exposes the <see cref="IsCreatedFromTeds"/> property as a <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol IsCreatedFromTedsSymbol = ExposePropertySymbol<SensorModel>(IsCreatedFromTedsName, false);

        /// <summary>
        /// Reads the channel's settings back from the given task into this model.
        /// </summary>
        internal abstract void QueryChannel(IDaqTask task, string channelName);

        /// <summary>
        /// Returns true when a configuration error applies to this sensor.
        /// </summary>
        internal abstract bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context);

        internal abstract void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string channelName, NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit electricalUnits);

        internal abstract void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder, double sampleRate);

        internal abstract void CompleteCalibrationRequest(double? result);

        /// <summary>
        /// Gets or sets the properties for the owning task.
        /// </summary>
        public string Properties
        {
            get { return ImmediateValueOrDefault<string>(PropertiesSymbol); }
            set { SetOrReplaceImmediateValue(PropertiesSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the user serial number as read from TEDS
        /// </summary>
        public string UserSerialNumber
        {
            get { return ImmediateValueOrDefault<string>(UserSerialNumberSymbol); }
            set { SetOrReplaceImmediateValue(UserSerialNumberSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the sensor notes.
        /// </summary>
        public string Notes
        {
            get { return ImmediateValueOrDefault<string>(NotesSymbol); }
            set { SetOrReplaceImmediateValue(NotesSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the output from TEDS.
        /// </summary>
        public string TedsProperties
        {
            get { return ImmediateValueOrDefault<string>(TedsPropertiesSymbol); }
            set { SetOrReplaceImmediateValue(TedsPropertiesSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sensor was created using TEDS
        /// </summary>
        public bool IsCreatedFromTeds
        {
            get { return ImmediateValueOrDefault<bool>(IsCreatedFromTedsSymbol); }
            set { SetOrReplaceImmediateValue(IsCreatedFromTedsSymbol, value); }
        }

        /// <summary>
        /// Removes sensor properties that are unaffected by the metadata item
        /// changes that happen when flipping the "created from TEDS" property.
        /// </summary>
        public void RemoveTedsPropertiesFromSensor()
        {
            // A sensor not created from TEDS has no TEDS values to clear, so the properties stay
            // as they are.
            if (!IsCreatedFromTeds)
            {
                return;
            }

            // These are cleared rather than set to defaults, so each falls back to its exposed
            // default: an empty string for the two strings and false for the flag.
            ClearValue(UserSerialNumberSymbol);
            ClearValue(TedsPropertiesSymbol);
            ClearValue(IsCreatedFromTedsSymbol);
        }

        /// <summary>
        /// Configures this sensor according to the settings that are specific
        /// to the given input's hardware.
        /// </summary>
        internal virtual void ConfigureHardwareSpecificSettings(InputModel inputModel)
        {
        }

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Empty or whitespace-only values are left out, so a sensor with nothing entered
                // yields an empty list, not items with blank values.
                var metadataItems = new List<IMetadataItem>();
                if (!String.IsNullOrWhiteSpace(UserSerialNumber))
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, UserSerialNumberSymbol));
                }

                if (!String.IsNullOrWhiteSpace(Notes))
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, NotesSymbol));
                }

                if (!String.IsNullOrWhiteSpace(TedsProperties))
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, TedsPropertiesSymbol));
                }

                return metadataItems;
            }
        }

        /// <summary>
        /// Gets the physical measurement of this sensor.
        /// </summary>
        public PhysicalMeasurement PhysicalMeasurement { get; private set; }

        /// <summary>
        /// Must run before PhysicalMeasurement or ConfigurationMediator is read; until then both
        /// are null.
        /// </summary>
        internal virtual void InitializeModel(PhysicalMeasurement physicalMeasurement, IConfigurationMediator configurationMediator)
        {
            PhysicalMeasurement = physicalMeasurement;
            ConfigurationMediator = configurationMediator;
        }

        internal IConfigurationMediator ConfigurationMediator { get; private set; }

        /// <summary>
        /// Lists the property names whose change should refresh MetadataItems; it matches the three
        /// properties that MetadataItems may report.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
        {
            UserSerialNumberName,
            TedsPropertiesName,
            NotesName
        };
    }
}
