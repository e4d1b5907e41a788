using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// This interface exposes the functionality to be able to get or set the <see cref="Range{T}"/> of an object that supports several
    /// <see cref="IComparable{T}"/> like semantics. Used internally to support <see cref="NumericGauge{T}"/>,
    /// <see cref="NumericSlider{T}"/>.
    /// </summary>
    /// <typeparam name="TData">The data type of the the bounds to the <see cref="Range{T}"/>.</typeparam>
    #region ResourceGenerator
    //<ResourceGenerator>
    //<RangeInterface
    //    DataType="System.Byte"
    //    RangedNumericInterfaceName="IRangedNumeric"
    //    RangeClass="UInt8Range"
    //    ResourceName="UInt8"
    ///>
    //</ResourceGenerator>
    #endregion
    internal interface IRangedNumeric<TData>
    {
        /// <summary>
        /// Gets or sets the range, valid values for the type are in the vector (Maximum - Minimum)
        /// if Maximum is less than Minimum the behavior is undefined, but postive in Silverlight 3.
        /// </summary>
        /// <value>The range of the object.</value>
        Range<TData> Range { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the object, the relationship with respect to the
        /// maximum value is defined by the inheriting class.
        /// </summary>
        TData Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the object, the relationship with respect to the
        /// minimum value is defined by the inheriting class.
        /// </summary>
        TData Maximum { get; set; }
    }
}
