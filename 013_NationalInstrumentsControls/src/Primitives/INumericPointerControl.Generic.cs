using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides a mechanism for placing non-data graphic points along an abstract numeric scale. 
    /// </summary>
    public interface INumericPointerControl<TValue, TOffset> : INumericControl<TValue, TOffset>, IValueControl<TValue>,
                                                               INumericPointerControl
    {
        /// <summary>
        /// Gets or sets the lower and upper bounds of the scale.
        /// </summary>
        Range<TValue> Range { get; set; }
    }
}
