using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Defines an alias interface to make customization easier.
    /// </summary>
    public interface INumericControl<TValue, TOffset> : IValueControl<TValue>
    {
        /// <summary>
        /// Returns the value that results after coercing the Value property to the nearest valid value at or below 
        /// the value.
        /// </summary>
        TValue CoercedValue { get; }
        
        /// <summary>
        /// Gets the actual range of values that the control may contain.
        /// </summary>
        Range<TValue> ActualRange { get; }

        /// <summary>
        /// Gets or sets the increment by which to increase or decrease the value when instructed to do so. 
        /// </summary>
        TOffset Interval { get; set; }
    }
}
