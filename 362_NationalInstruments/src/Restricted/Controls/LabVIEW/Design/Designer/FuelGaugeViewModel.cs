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
    /// View Model for the FuelGauge.
    /// </summary>
    public class FuelGaugeViewModel : VehicleNumericControlViewModel
    {
        /// <summary>
        /// Creates a FuelGaugeViewModel for the given FuelGaugeModel.
        /// </summary>
        /// <param name="model">Element model.</param>
        public FuelGaugeViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(FuelGaugeViewModel), "Resources/FrontPanel/NeutralFuelGauge");

        /// <summary>
        /// Sets the numeric specific properties.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The as-cast gives null for another view type, and the cases below would then throw.
            var fuelGauge = ProxiedElement as NationalInstruments.Controls.FuelGauge;

            switch (identifier.Name)
            {
                // The case label uses the control's property name, so the model property must be
                // named the same.
                case nameof(FuelGauge.WarningArcPercentage):
                    fuelGauge.WarningArcPercentage = (double)value;
                    break;
                case nameof(FuelGauge.LowFuelBrush):
                    // A null or non-SMBrush value clears the low-fuel brush.
                    fuelGauge.LowFuelBrush = (value as SMBrush)?.AsBrush;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates the fuel gauge control.
        /// </summary>
        /// <param name="numericType">The numeric type for the new control.</param>
        /// <returns>Reference to the newly created control.</returns>
        protected override System.Windows.FrameworkElement CreateViewForType(System.Type numericType)
        {
            // The numeric type is ignored; one fuel gauge type is used for every numeric type.
            return new NationalInstruments.Controls.FuelGauge();
        }
    }
}
