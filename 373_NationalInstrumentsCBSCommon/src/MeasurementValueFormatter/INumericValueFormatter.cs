using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// This interface is used for formatting values in the map.  
    /// It also provides further support for units support inside the option tree.
    /// </summary>
    public interface INumericValueFormatter : IMeasurementValueFormatter, IValueFormatter
    {
        /// <summary>
        /// Gets or sets the units of the valve that need to be measured/represented/persisted by the formatter
        /// </summary>
        IUnits Units { get; set; }

        /// <summary>
        /// This method is called prior to formatting the value.  
        /// It gives us a chance to update the unit of the value of its data-measurement-unit.
        /// </summary>
        /// <param name="value">value to be updated</param>
        /// <returns>The updated value</returns>
        double UpdateUnit(double value);
    }
}
