using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View model for the Speedometer.
    /// </summary>
    public class SpeedometerViewModel : VehicleNumericControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpeedometerViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public SpeedometerViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the foreground ResourceUri for the appropriate overlay.
        /// </summary>
        protected override ResourceUri ForegroundUri { get { return new ResourceUri(typeof(SpeedometerViewModel), "Resources/FrontPanel/NeutralSpeedometer"); } }

        #region Overrides
        /// <summary>
        /// Sets the control specific property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Properties only the speedometer has are handled here. Everything else goes to the
            // vehicle base, which handles the ones shared by vehicle gauges.
            var typedView = ProxiedElement as Speedometer;
            switch (identifier.Name)
            {
                case "DependentScaleVisibility":
                    typedView.DependentScaleVisibility = (Visibility)value;
                    break;
                case "ScaleType":
                    // Each cast assumes the model stores the value boxed as exactly this type. An
                    // unboxing cast does not convert, so a boxed int for a double property would
                    // throw.
                    typedView.ScaleType = (SpeedometerScaleType)value;
                    break;
                case "WarningArcThreshold":
                    typedView.WarningArcThreshold = (Double)value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates the default view for the type provided.
        /// </summary>
        /// <returns></returns>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            // The numeric type is ignored. Every data type gets the same Speedometer, unlike Meter
            // and Tank, which pick a typed view per numeric type.
            return new Speedometer();
        }
        #endregion
    }
}
