/*
 * Null-object scale model: a single shared Instance whose initialization and unit-change hooks do
 * nothing and which reports no metadata items. The private constructor keeps Instance the only
 * object of this type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class NullScaleModel : NoneScaleModelBase
    {
        #region Constructors and Destructors
        private NullScaleModel()
        {
        }
        #endregion
        #region Instance Methods

        #region Public And Internal Instance Methods
        internal override void InitializeDefaults()
        {
        }

        internal override void InitializeModel(RangeSensorModel sensorModel)
        {
        }
        #endregion
        #endregion
        #region Public And Internal Instance Properties
        public override IEnumerable<IMetadataItem> MetadataItems => Enumerable.Empty<IMetadataItem>();
        #endregion
        #region Public And Internal Instance Methods
        /// <summary>
        /// convertValue is never called, so a change of physical unit leaves this scale untouched.
        /// </summary>
        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
        }
        #endregion
        #region Instance Fields
        #region Public Class Fields And Constants
        /// <summary>
        /// Typed as the base ScaleModel so it can be assigned wherever a real scale model is
        /// expected.
        /// </summary>
        public static readonly ScaleModel Instance = new NullScaleModel();
        #endregion
        #endregion
    }
}
