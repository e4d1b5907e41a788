/*
 * A plot area control whose data plot area is a CartesianInputDataPlotArea owned by the control
 * itself. That data plot area is created on first access, so every base-class call that goes
 * through DataPlotArea reaches the same instance.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// An input plot area with cartesian coordinates and vector graphics ability.
    /// </summary>
    public class CartesianInputPlotArea : InputPlotArea
    {
        private InputDataPlotArea _privateBackingFieldForProperty_DataPlotAreaValue;

        /// <inheritdoc/>
        protected override InputDataPlotArea DataPlotArea
        {
            get { return DataPlotAreaValue; }
        }

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public CartesianInputPlotArea()
        {
            // The default style key makes the theme template for this type apply.
            DefaultStyleKey = typeof(CartesianInputPlotArea);
        }

        InputDataPlotArea DataPlotAreaValue
        {
            get
            {
                // The first read creates the area with this control as its owner, and later reads
                // return the same object.
                if (ReferenceEquals(_privateBackingFieldForProperty_DataPlotAreaValue, null)) DataPlotAreaValue = new CartesianInputDataPlotArea(this);
                return _privateBackingFieldForProperty_DataPlotAreaValue;
            }
            
            set
            {
                // The setter stores a value only when it differs from the current one, so an equal
                // value leaves the field unchanged.
                if (!EqualityComparer<InputDataPlotArea>.Default.Equals(_privateBackingFieldForProperty_DataPlotAreaValue, value))
                {
                    _privateBackingFieldForProperty_DataPlotAreaValue = value;
                }
            }
        }
    }
}
