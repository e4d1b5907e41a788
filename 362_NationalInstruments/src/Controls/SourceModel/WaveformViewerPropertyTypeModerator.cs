using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// WaveformPropertyTypeModerator calculates the data type of various properties of the WaveformViewer control.
    /// </summary>
    public class WaveformViewerPropertyTypeModerator : PropertyTypeModerator
    {
        #region Public Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public WaveformViewerPropertyTypeModerator(WaveformViewerModel model) : base(model)
        {
            // The model is kept, not its sample type, so later changes to WaveformDataType are
            // seen by the default binding behavior.
            _model = model;
        }
        #endregion

        #region Public Proeprties

        /// <summary>
        /// Name of default property.
        /// </summary>
        public override string DefaultProperty => WaveformViewerModel.WaveformDataName;
        #endregion

        #region Protected methods

        /// <summary>
        /// Gets the default property binding behavior.
        /// </summary>
        /// <value>The default property binding behavior.</value>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
        {
            get
            {
                // The model's current sample type is turned into its analog waveform type. For example,
                // the default Double sample type gives a waveform of doubles.
                return new PropertyBindingBehavior(_model.WaveformDataType.GetAnalogWaveformFromSample(), true);
            }
        }

        /// <summary>
        /// Checks if property with name propertyName could be bound to given property binding behavior.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="newBehavior">The new behavior.</param>
        /// <returns>PropertyTypeCompatibilityResult.</returns>
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // The waveform data can only be bound to an analog waveform type.
            if (propertyName == WaveformViewerModel.WaveformDataName)
            {
                // Any analog waveform passes this check, whatever its sample type.
                return new PropertyTypeCompatibilityResult(newBehavior.DataType.IsAnalogWaveform() ? PropertyTypeCompatibility.DataTypeCompatible : PropertyTypeCompatibility.PropertyTypeMismatch);
            }

            // Properties other than WaveformData are reported as still needing a data type.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.DataTypeNeedsToBeSet);
        }
        #endregion

        /// <summary>
        /// Returns a type of control based on specified data type.
        /// </summary>
        public override System.Type GetControlTypeBasedOnDataType(ValriTor type)
        {
            // There is one control type for every data type.
            return WaveformViewerModel.GetControlType();
        }

        /// <summary>
        /// Returns a new data type of a dynamic property. Derived controls can override it.
        /// </summary>
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            return WaveformViewerModel.GetValriTorOfProperty(propertyName, moderatedName, newtype);
        }

        #region private members

        /// <summary>
        /// The model whose sample type is reported.
        /// </summary>
        private readonly WaveformViewerModel _model;

        #endregion
    }
}
