/*
 * Adjusts thumbnail graph copies for range data: horizontal axes lose their range adjuster, and
 * data items pass through an optional filter delegate supplied by the caller, falling back to the
 * base filtering when none is given.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
	internal sealed class RangeDataThumbnailGraphAdapter : StaticDataThumbnailGraphAdapter
	{
		private readonly Func<object, object> _filterData;

		public RangeDataThumbnailGraphAdapter(Func<object, object> onFilterData)
		{
			_filterData = onFilterData;
		}

		protected override ICartesianAxis FilterAndCopyAxis(IScale scale)
		{
			var filteredScale = base.FilterAndCopyAxis(scale);
			var cartesianAxis = scale as ICartesianAxis;
			// The base copy is discarded and null returned when the scale is not a Cartesian axis
			// or no graph is attached.
			if (cartesianAxis is null || BaseGraph is null)
			{
				return null;
			}

			// These thumbnails are used for scrolling instead of zooming; preserving an adjuster would cause an irrelevant limit of autozoom
			if (cartesianAxis.Orientation == Orientation.Horizontal)
			{
				filteredScale.Adjuster = RangeAdjuster.None;
			}

			return filteredScale;
		}

		protected override object FilterData(object dataItem)
		{
			if (_filterData != null)
			{
				return _filterData.Invoke(dataItem);
			}
			return base.FilterData(dataItem);
		}
	}
}
