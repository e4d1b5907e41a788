/*
 * Orders buffer elements by where their mapped value falls relative to a fixed search value, so a
 * binary search over raw data can locate a mapped position. The comparer reads only the left
 * element, maps it through the stored mapper and compares it with the search value, reversing the
 * sign when the mapper reports itself inverted. The typed descriptor members are not supported and
 * throw.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal partial class QueryableGraphCartesianHelper : QueryableGraphHelper
	{
		[SuppressMessage("Microsoft.Design", "CA1812:QueryableGraphCartesianHelper.RelativeComparer<T> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
		internal class RelativeComparer<T> : IOpComparison<T>, IDataTypeDescriptor<T>
		{
			public RelativeComparer(double searchValue, IDataMapper<T> mapper)
			{
				IRangeDataMapper invertedMapper;
				// A mapper that does not unwrap to IRangeDataMapper is treated as not inverted.
				this._isInverted = mapper.TryUnwrapTo<IRangeDataMapper>(out invertedMapper) ? invertedMapper.IsInverted : false;
				this._searchValue = searchValue;
				this._mapper = mapper;
			}

			/// <summary>
			/// The right argument is ignored; callers pass default(T) as the search key. For
			/// example, with search value 0.5 and left mapping to 0.3, the result is -1, or 1 when
			/// the mapper is inverted.
			/// </summary>
			public int Compare(T left, T right)
			{
				var l = _mapper.Map(left);
				if (!_isInverted)
					return l.CompareTo(_searchValue);
				var r = _searchValue;
				return r.CompareTo(l);
			}

			// these should never be accessed, all accesses should be through non-generic interface
			public bool IsDefined(T value)
			{
				// Throws NotSupported instead of returning a value.
				throw ExceptionBuilderBase.NotSupported();
			}

			// these should never be accessed, all accesses should be through non-generic interface
			public bool IsInfinite(T value)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			private readonly bool _isInverted;
			private readonly double _searchValue;
			private readonly IDataMapper<T> _mapper;
		}
	}
}
