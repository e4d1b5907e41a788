/*
 * Describes an IEPE sensor as a range sensor whose only scale is dynamic sensitivity, inheriting
 * all physical and electrical range handling from RangeSensorModel. Instances come either from the
 * XML parser through the attributed Create factory or from the MEF-exported provider, which claims
 * the IEPE sensor class for five physical measurements and calls the same factory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provides a sensor for measuring IEPE sensors.
    /// </summary>
    public class IepeSensorModel : RangeSensorModel
    {
        private const string LocalName = "IepeSensor";

        #region Initialize
        /// <summary>
        /// Private so that every instance goes through Create and is initialized before use.
        /// </summary>
        private IepeSensorModel()
        {
        }
        #endregion Initialize

        /// <summary>
        /// Gets the child-element instance of <see cref="T:NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DynamicSensitivityScaleModel"/>
        /// that implements the scale this sensor applies.
        /// </summary>
        public new DynamicSensitivityScaleModel ScaleModel
        {
            // The as cast yields null whenever the component the base returns is not a
            // DynamicSensitivityScaleModel, so callers must check for null.
            get { return base.ScaleModel as DynamicSensitivityScaleModel; }
        }

        /// <inheritdoc/>
        public override IEnumerable<ScaleType> SupportedScaleTypes
        {
            get
            {
                // With a single entry, the inherited DefaultScaleType (the first supported type)
                // is DynamicSensitivity, so UpdateScaleModel replaces a ScaleType of None with it.
                return new[] { ScaleType.DynamicSensitivity };
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, Constants.NamespaceURI); }
        }

        /// <summary>
        /// Creates an instance of <see cref="IepeSensorModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.NamespaceURI)]
        public static IepeSensorModel Create(IElementCreateInfo info)
        {
            var model = new IepeSensorModel();
            // Initialize must run on the new instance before it is handed out, since the create
            // info is applied only here.
            model.Initialize(info);
            return model;
        }
    }

    /// <summary>
    /// Provides a means of creating <see cref="IepeSensorModel"/> models.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class IepeSensorModelProvider : ISensorModelProvider
    {
        /// <inheritdoc/>
        public SensorClass SensorClass
        {
            get { return SensorClass.IEPE; }
        }
        /// <summary>
        /// Fixed per provider instance; the order has no effect because only membership is tested.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
                                                                                         {
                                                                                             PhysicalMeasurement.Force,
                                                                                             PhysicalMeasurement.Acceleration,
                                                                                             PhysicalMeasurement.SoundPressure,
                                                                                             PhysicalMeasurement.LinearVelocity,
                                                                                             PhysicalMeasurement.Custom,
                                                                                         };

        /// <inheritdoc/>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Any measurement outside these five, for example Digital, is reported as unsupported.
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        /// <inheritdoc/>
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            // Delegates to the XML factory so both creation paths initialize the model the same
            // way.
            return IepeSensorModel.Create(info);
        }
    }


}
