using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for the Tachometer.
    /// </summary>
    public class TachometerViewModel : VehicleNumericControlViewModel
    {
        /// <summary>
        /// Creates a TachometerViewModel for the given TachometerModel.
        /// </summary>
        /// <param name="model">Element model.</param>
        public TachometerViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(TachometerViewModel), "Resources/FrontPanel/NeutralTachometer");

        /// <summary>
        /// Sets the numeric specific properties.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The as-cast gives null for another view type, and the cases below would then throw.
            var tachometer = ProxiedElement as NationalInstruments.Controls.Tachometer;

            switch (identifier.Name)
            {
                case nameof(NationalInstruments.Controls.Tachometer.WarningArcThreshold):
                    tachometer.WarningArcThreshold = (double)value;
                    break;
                // The model name differs from the control's Label property, so it is mapped by
                // string.
                case "TachometerLabel":
                    // The value is passed on uncast, so Label takes whatever object the model
                    // holds.
                    tachometer.Label = value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates the tachometer control.
        /// </summary>
        /// <param name="numericType">The numeric type for the new control.</param>
        /// <returns>Reference to the newly created control.</returns>
        protected override System.Windows.FrameworkElement CreateViewForType(System.Type numericType)
        {
            // The numeric type is ignored; one tachometer type is used for every numeric type.
            return new NationalInstruments.Controls.Tachometer();
        }
    }
}
