using System;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// The data mapper that maps doubles to the zero to one range.
	/// </summary>
	internal sealed class RelativeDataMapper :
		IRangeDataMapper<double>,
		IDataMapper<double>,
		IDataMapper,
		IRangeDataMapper,
		ILinearDataMapper
	{
		/// <summary>
		/// Only the singleton instance may be created.
		/// </summary>
		private RelativeDataMapper()
		{
		}

		#region Singleton

		/// <summary>
		/// The global data mapper for the visible relative range.
		/// </summary>
		public static readonly RelativeDataMapper Instance = new RelativeDataMapper();

		#endregion Singleton

		#region IRangeDataMapper<double>

		/// <summary>
		/// Gets the type of data mapped by this mapper.
		/// </summary>
		public Type DataType
		{
			get
			{
				// The data type is always double.
				return typeof(double);
			}
		}

		///<inheritdoc/>
		public Range<double> Range
		{
			get
			{
				// The range is always the shared visible relative range and cannot be set.
				return MathUtility.VisibleRelativeRange;
			}
			set
			{
				throw ExceptionBuilderBase.NotSupported();
			}
		}

		/// <summary>
		/// Gets whether the mapping is inverted. Setting is not supported.
		/// </summary>
		public bool IsInverted
		{
			get
			{
				// The mapping is never inverted.
				return false;
			}
			set
			{
				throw ExceptionBuilderBase.NotSupported();
			}
		}

		///<inheritdoc/>
		IRange IRangeDataMapper.GetRange()
		{
			return Range;
		}

		/// <summary>
		/// Maps the buffer from the source range to the target range.
		/// </summary>
		/// <param name="values">The values to map.</param>
		/// <returns>The mapped values.</returns>
		Buffer<double> IDataMapper<double>.Map(Buffer<double> values)
		{
			// This is an identity mapping: buffers are returned unchanged.
			return values;
		}

		/// <summary>
		/// Maps the value from the source range to the target range.
		/// </summary>
		/// <param name="value">The value to map.</param>
		/// <returns>The mapped value.</returns>
		double IDataMapper<double>.Map(double value)
		{
			// A value is already relative, so mapping returns it as is; 0.25 maps to 0.25.
			return value;
		}

		/// <summary>
		/// Determines whether the data type mapped to by this mapper contains the given value.
		/// </summary>
		/// <param name="value">The value to check for containment.</param>
		/// <returns><see langword="true"/> iff value is contained.</returns>
		bool IDataMapper<double>.Contains(double value)
		{
			// Containment is checked against the visible relative range, not the whole set of
			// doubles.
			return ((IRangeDataMapper<double>)this).Range.Contains(value);
		}

		/// <summary>
		/// Gets the descriptor for the data type used.
		/// </summary>
		IDataTypeDescriptor<double> IDataMapper<double>.Descriptor
		{
			// A new descriptor is created on every access.
			get { return new DoubleDescriptor(); }
		}

		/// <summary>
		/// Does an inverse mapping on the given value, this converts a relative value back into the actual data value.
		/// </summary>
		/// <param name="relativeValue">The relative value to convert to an actual data value.</param>
		/// <param name="value">The actual data value output.</param>
		/// <returns>True if this operation succeeds.</returns>
		bool IDataMapper<double>.TryInverseMap(double relativeValue, out double value)
		{
			// The inverse is also the identity, and it always succeeds.
			value = relativeValue;
			return true;
		}

		/// <summary>
		/// Gets the type of the RangeAdjuster that this data mapper supports.
		/// </summary>
		/// <remarks>Not supported.</remarks>
		RangeAdjuster IRangeDataMapper.RangeAdjuster
		{
			get
			{
				// There is no range adjustment; setting one throws.
				return RangeAdjuster.None;
			}
			set
			{
				throw ExceptionBuilderBase.NotSupported();
			}
		}

		/// <summary>
		/// Does not support pan and zoom.
		/// </summary>
		/// <param name="panFactor">Not used.</param>
		/// <param name="zoomFactor">Not used.</param>
		/// <remarks>Not supported.</remarks>
		void IDataMapper.Transform(double panFactor, double zoomFactor)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		#endregion IRangeDataMapper<double>

		#region ILinearDataMapper Members

		/// <inheritdoc />
		event EventHandler<DataMapperChangedEventArgs> IDataMapper.DataMapperChanged
		{
			// The handlers are discarded because this mapper never changes, so the event is never
			// raised.
			add
			{
			}
			remove
			{
			}
		}

		#region Unused

		/// <summary>
		/// Restores a previous state of the mapper.
		/// </summary>
		/// <param name="restoreState">The state to restore.</param>
		/// <remarks>Not supported.</remarks>
		void IDataMapper.Restore(object restoreState)
		{
			// This and the members below always throw NotSupported.
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Determines whether the range of the given data overlaps the visible range.
		/// </summary>
		/// <param name="data">The data to check for overlap.</param>
		/// <returns><see langword="true"/> iff the given data's range overlaps the visible range.</returns>
		bool IDataMapper<double>.Overlaps(BufferCollection<double> data)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Tries to adjust the range so that it fits the given data.
		/// </summary>
		/// <param name="data">the data to fit</param>
		/// <param name="minimumMargin">The margin below the data.</param>
		/// <param name="maximumMargin">The margin above the data.</param>
		/// <remarks>Not supported.</remarks>
		void IDataMapper<double>.AdjustRange(BufferCollection<double> data, double minimumMargin, double maximumMargin)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Maps the buffer from normalized values to a data type.
		/// </summary>
		/// <param name="relativeValues">The buffer to inverse map.</param>
		/// <param name="unit">The unit of <paramref name="relativeValues"/>.</param>
		/// <returns>The mapped buffer.</returns>
		Buffer<double> IDataMapper<double>.InverseMap(Buffer<double> relativeValues, Unit unit)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Determines whether a specified range can be set on this mapper.
		/// </summary>
		/// <param name="range">The range to test.</param>
		/// <returns><see langword="true"/> iff the range can be set on this mapper.</returns>
		bool IRangeDataMapper<double>.CanAcceptRange(Range<double> range)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Coerce the given double into data type that the mapper works on.
		/// 
		/// Used by the scaling framework.
		/// </summary>
		/// <param name="range">The range to restrict to data type.</param>
		/// <returns>The result of the given double converted back into the data type.</returns>
		Range<double> IRangeDataMapper<double>.CoerceRange(Range<double> range)
		{
			throw ExceptionBuilderBase.NotSupported();
		}

		/// <summary>
		/// Gets the <see cref="IRangeDataMapperCalculator{TData}"/> class for this range data mapper. 
		/// </summary>
		/// <returns>A <see cref="IRangeDataMapperCalculator{TData}"/> class.</returns>
		IRangeDataMapperCalculator<double> IRangeDataMapper<double>.GetMapperCalculator()
		{
			throw ExceptionBuilderBase.NotSupported();
		}
		#endregion
		#endregion
	}
}
