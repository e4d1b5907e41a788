using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provides a <see cref="SensorModel"/> implementation representing a digital line.
    /// </summary>
    public sealed class DigitalSensorModel : SensorModel
    {
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute so saved and parsed
        /// element names agree.
        /// </summary>
        private const string LocalName = "DigitalSensor";
        #region Properties

        /// <summary>
        /// The XML name of the <see cref="InvertLine"/> property.
        /// </summary>
        public const string InvertLineName = "InvertLine";

        /// <summary>
        /// The property symbol that represents the InvertLine property.
        /// </summary>
        public static readonly PropertySymbol InvertLineSymbol = UIModel.ExposePropertySymbol<DigitalSensorModel>(
            InvertLineName,
            false);

        /// <summary>
        /// Gets or sets whether the line should be inverted when it gets returned from DAQmx.
        /// </summary>
        /// <remarks>
        /// Since there is no way to control this through the NI-DAQmx API (all control is through the driver API instead),
        /// we have to invert the bits ourself when it's read. If we ever support writes, those also need to be inverted.
        /// </remarks>
        public bool InvertLine
        {
            get { return ImmediateValueOrDefault<bool>(InvertLineSymbol); }
            set { SetOrReplaceImmediateValue(InvertLineSymbol, value); }
        }

        #endregion Properties

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.NamespaceURI); }
        }

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;
        /// <summary>
        /// Gets a list of user-customizable sensor properties that can affect what metadata items get emitted.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Cached on first access, as in RangeSensorModel.
                return _propertiesCausingMetadataItemsChange ??
                    (_propertiesCausingMetadataItemsChange = new List<String>(base.PropertiesCausingMetadataItemsChange) { InvertLineName });
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                return new List<IMetadataItem>(base.MetadataItems) { MetadataItem.FromPropertySymbol(this, InvertLineSymbol) };
            }
        }

        #region Initialize

        /// <summary>
        /// Private so instances come only from Create, which runs Initialize.
        /// </summary>
        private DigitalSensorModel()
        {
        }

        /// <inheritdoc/>
        internal override void InitializeDefaults()
        {
            // There are no UI-able control that we want to default for this sensor
        }

        /// <summary>
        /// Creates an instance of <see cref="DigitalSensorModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.NamespaceURI)]
        public static DigitalSensorModel Create(IElementCreateInfo info)
        {
            var model = new DigitalSensorModel();
            model.Initialize(info);
            return model;
        }

        #endregion Initialize

        /// <inheritdoc/>
        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            // Nothing to do until we support queries of digital lines
        }

        /// <inheritdoc/>
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // A digital line has no range or scale to validate, so it never reports an error.
            return false;
        }

        /// <inheritdoc/>
        internal override void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string channelName, NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit electricalUnits)
        {
            // No scale for digital
        }

        /// <inheritdoc/>
        internal override void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder, double sampleRate)
        {
            // Digital lines have no calibration; callers must not route calibration requests to
            // this sensor.
            throw new System.NotSupportedException();
        }

        /// <inheritdoc/>
        internal override void CompleteCalibrationRequest(double? result)
        {
            throw new System.NotSupportedException();
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(DigitalSensorDetailsProvider.Instance as T);
            }
            return base.QueryService<T>();
        }
    }

    /// <summary>
    /// Provides a means of creating <see cref="DigitalSensorModel"/> items.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class DigitalSensorModelProvider : ISensorModelProvider
    {
        /// <inheritdoc/>
        public SensorClass SensorClass
        {
            get { return SensorClass.DigitalLine; }
        }

        /// <inheritdoc/>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Only the Digital measurement maps to this sensor.
            return physicalMeasurement == PhysicalMeasurement.Digital;
        }

        /// <inheritdoc/>
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return DigitalSensorModel.Create(info);
        }
    }
}
