using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for the Odometer.
    /// </summary>
    public class OdometerViewModel : NumericControlViewModel
    {
        /// <summary>
        /// Creates a OdometerViewModel for the given OdometerModel.
        /// </summary>
        /// <param name="model">Element model.</param>
        public OdometerViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(OdometerViewModel), "Resources/FrontPanel/NeutralOdometer");

        /// <summary>
        /// Sets the numeric specific properties.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The as-cast gives null for another view type, and the cases below would then throw.
            var odometer = ProxiedElement as NationalInstruments.Controls.Odometer;

            switch (identifier.Name)
            {
                // Case labels use the control's property names, so the model properties must be
                // named the same.
                case nameof(Odometer.IntegerDigitCount):
                    odometer.IntegerDigitCount = (int)value;
                    break;
                case nameof(Odometer.InteractionMode):
                    odometer.InteractionMode = (OdometerInteractionModes)value;
                    break;
                case nameof(Odometer.FractionDigitCount):
                    odometer.FractionDigitCount = (int)value;
                    break;
                case nameof(Odometer.UseAnimation):
                    odometer.UseAnimation = (bool)value;
                    break;
                case nameof(Odometer.FractionBackground):
                    // A null or non-SMBrush value clears the brush, here and for the fraction
                    // foreground.
                    odometer.FractionBackground = (value as SMBrush)?.AsBrush;
                    break;
                case nameof(Odometer.FractionForeground):
                    odometer.FractionForeground = (value as SMBrush)?.AsBrush;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates the odometer control.
        /// </summary>
        /// <param name="numericType">The numeric type for the new control.</param>
        /// <returns>Reference to the newly created control.</returns>
        protected override System.Windows.FrameworkElement CreateViewForType(System.Type numericType)
        {
            // The numeric type is ignored; every view starts with both edit and register dragging
            // enabled until the model sets InteractionMode.
            return new NationalInstruments.Controls.Odometer
            {
                InteractionMode = OdometerInteractionModes.ArrowKeys | OdometerInteractionModes.MouseClicks
            };
        }
    }
}
