using System;
using NationalInstruments.UI;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Stores an axis reference and a range of an interaction stack item for persistence.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PersistedXYInteractionStackItem
	{
		/// <summary>
		/// The axis is saved as a type plus an index rather than as an object reference, so the
		/// entry can be resolved again against the axis collection when it is restored.
		/// </summary>
		private XYAxisType _axisType;
		private int _axisIndex;
		private Range _range;

		/// <summary>
		/// Creates a new PersistedXYInteractionStackItem object.
		/// </summary>
		/// <param name="axisType">
		/// The <see cref="XYAxisType"/> identifying the type of axis for this <see cref="PersistedXYInteractionStackItem"/>
		/// </param>
		/// <param name="axisIndex">
		/// The axis index for the <see cref="XYAxis"/> in the <see cref="XYAxisCollection"/> whose <see cref="Axis.AxisType"/>
		/// matches <paramref name="axisType"/>.
		/// </param>
		/// <param name="range">
		/// A range to set on the <see cref="Axis"/> identified by using <paramref name="axisType"/> and <paramref name="axisIndex"/>.
		/// </param>
		public PersistedXYInteractionStackItem(XYAxisType axisType, int axisIndex, Range range)
		{
			_axisType = axisType;
			_axisIndex = axisIndex;
			// All three values are fixed here, and the class has no setters, so a saved entry
			// cannot change after it is pushed.
			_range = range;
		}

		/// <summary>
		/// Returns the <see cref="XYAxisType"/> of this reference.
		/// </summary>
		public XYAxisType AxisType
		{
			get
			{
				return _axisType;
			}
		}

		/// <summary>
		/// Returns the Axis index of this reference.
		/// </summary>
		public int AxisIndex
		{
			get
			{
				return _axisIndex;
			}
		}

		/// <summary>
		/// Returns the Range of this reference.
		/// </summary>
		public Range Range
		{
			get
			{
				return _range;
			}
		}
	}
}
