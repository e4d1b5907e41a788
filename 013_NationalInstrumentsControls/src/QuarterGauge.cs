using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a <see cref="RadialNumericPointer{TValue, TOffset}"/> that performs its scaling
    /// over a quarter of a circle. 
    /// </summary>
    /// <typeparam name="TData">The value type that the control operates on.</typeparam>
    public class QuarterGauge<TData> : RadialNumericPointer<TData, TData>
    {
    }
}
