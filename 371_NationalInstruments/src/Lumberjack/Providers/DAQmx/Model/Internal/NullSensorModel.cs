/*
 * Null-object sensor model: a single shared Instance whose overrides are all empty or return a
 * fixed result. It reports no metadata and never flags a configuration error. It also adds nothing
 * to channel queries, scale configuration or calibration requests, so code holding it needs no
 * null checks. The private constructor keeps Instance the only object.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class NullSensorModel : SensorModel
    {
        #region Constructors and Destructors
        private NullSensorModel()
        {
        }
        #endregion
        #region Instance Methods

        #region Public And Internal Instance Methods
        internal override void InitializeModel(PhysicalMeasurement physicalMeasurement, IConfigurationMediator configurationMediator)
        {
        }

        internal override void InitializeDefaults()
        {
        }
        #endregion
        #endregion
        #region Public And Internal Instance Properties
        public override IEnumerable<IMetadataItem> MetadataItems => Enumerable.Empty<IMetadataItem>();
        #endregion
        #region Public And Internal Instance Methods
        /// <summary>
        /// Always returns false and never uses originatingSource or context, so no configuration
        /// error is raised for this sensor.
        /// </summary>
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            return false;
        }

        /// <summary>
        /// Reads nothing from the task, so the channel keeps whatever the task already holds.
        /// </summary>
        internal override void QueryChannel(IDaqTask task, string channelName)
        {
        }

        /// <summary>
        /// Leaves the builder unchanged, so no sensor-specific scale is written for the channel.
        /// </summary>
        internal override void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder, string channelName, Unit electricalUnits)
        {
        }

        /// <summary>
        /// The calibration builder gets no request from this sensor, whatever the sample rate.
        /// </summary>
        internal override void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder, double sampleRate)
        {
        }

        /// <summary>
        /// Any calibration result, including null, is discarded.
        /// </summary>
        internal override void CompleteCalibrationRequest(double? result)
        {
        }
        #endregion
        #region Instance Fields
        #region Public Class Fields And Constants
        public static readonly SensorModel Instance = new NullSensorModel();
        #endregion
        #endregion
    }
}
