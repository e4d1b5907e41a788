using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a type that maps values of <typeparamref name="TData"/> to relative coordinates.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    public interface IDataMapper<TData> : IDataMapper
    {
        /// <summary>Gets a type that describes the mapped data type.</summary>
        IDataTypeDescriptor<TData> Descriptor { get; }

        /// <summary>Returns whether the value lies in the mapped range.</summary>
        bool Contains(TData value);

        /// <summary>Returns whether any of the data lies in the mapped range.</summary>
        bool Overlaps(BufferCollection<TData> data);

        /// <summary>Adjusts the mapping to the data, with relative margins on both ends.</summary>
        void AdjustRange(BufferCollection<TData> data, double minimumMargin, double maximumMargin);

        /// <summary>Maps the values to relative coordinates.</summary>
        Buffer<double> Map(Buffer<TData> values);

        /// <summary>Maps the value to a relative coordinate.</summary>
        double Map(TData value);

        /// <summary>Maps relative coordinates back to values.</summary>
        Buffer<TData> InverseMap(Buffer<double> relativeValues, Unit unit);

        /// <summary>Maps a relative coordinate back to a value.</summary>
        bool TryInverseMap(double relativeValue, out TData value);
    }
}
