using System.ComponentModel;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Moderates the behavior of the digital waveform viewer.
    /// </summary>
    public class DigitalWaveformViewerPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Creates a new instance of the <see cref="DigitalWaveformViewerPropertyTypeModerator"/>.
        /// </summary>
        /// <param name="model">The backing model for the property moderator.</param>
        public DigitalWaveformViewerPropertyTypeModerator(DigitalWaveformViewerModel model)
            :base(model)
        {
        }

        #region PropertyTypeModerator Members
        /// <summary>
        /// Returns the name of the default property on the digital waveform viewer control.
        /// </summary>
        public override string DefaultProperty => "DigitalData";

        /// <summary>
        /// Returns the default property binding behavior for DigitalWaveformViewer control.
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(PFTypes.DigitalWaveform, true);

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Only DigitalData must be a digital waveform. All other properties accept any type.
            if (propertyName == DefaultProperty && !newBehavior.DataType.IsDigitalWaveform())
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            // The result is Compatible, not CanCompile as in the graph moderators.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
        }
        #endregion Public Methods
    }
}
