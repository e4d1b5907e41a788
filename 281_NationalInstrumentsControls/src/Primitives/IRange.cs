using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a range of values of any type, without knowing the type at compile time.
    /// </summary>
    public interface IRange
    {
        /// <summary>Gets the type of the range values.</summary>
        Type DataType { get; }

        /// <summary>Returns the minimum of the range.</summary>
        object GetMinimum();

        /// <summary>Returns the maximum of the range.</summary>
        object GetMaximum();

        /// <summary>Gets whether the range holds no value.</summary>
        bool IsEmpty { get; }

        /// <summary>Gets whether either end of the range is infinite.</summary>
        bool IsInfinite { get; }
    }
}
