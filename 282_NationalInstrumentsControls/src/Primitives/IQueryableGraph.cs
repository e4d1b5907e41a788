/*
 * Declares the query surface a graph adds to IGraph: observer collections for every plot and
 * scale, conversions among data, relative and screen coordinates, searches for plot values, and
 * lookups from plots and scales to their observers. The conversions come in matching pairs, so a
 * position can go from screen to relative to data and back again through the same plot or scale.
 * DataBuffer is an alias for BufferCollection, the type FindValues returns.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;
using DataBuffer = NationalInstruments.Controls.Data.BufferCollection;

namespace NationalInstruments.Controls.Primitives
{
	public interface IQueryableGraph : IGraph
	{
		PlotObserverCollection AllPlots { get; }
		ScaleObserverCollection AllScales { get; }

		Size GetPlotAreaSize(bool includeBorder);
		Point GetPlotAreaPosition(MouseEventArgs e);
		/// <summary>
		/// Scale overloads convert one value along a single axis, while plot overloads map a list
		/// of values to or from a two-dimensional Point.
		/// </summary>
		double DataToRelative(IScale scale, object value);
		Point DataToRelative(IPlot plot, IList value);
		Point DataToScreen(IPlot plot, IList value);
		object RelativeToData(IScale scale, double relativeValue);
		IList RelativeToData(IPlot plot, Point relativePosition);
		Point RelativeToScreen(Point relativePosition);
		IList ScreenToData(IPlot plot, Point screenPosition);
		Point ScreenToRelative(Point screenPosition);


		PlotValue GetValue(IPlot plot, int dataIndex);
		DataBuffer FindValues(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive);
		IEnumerable<IList<PlotValue>> FindAdjacentValues(IPlot plot, double relativeValue, Orientation orientation, bool isInclusive);
		IEnumerable<IList<PlotValue>> FindNearestAdjacentValues(IPlot plot, Point relativePosition, bool isInclusive);
		PlotValue FindNearestValue(IPlot startingPlot, Point relativePosition, GraphQueryArgs args);
		IEnumerable<PlotValue> FindNearestValues(IScale axis, double relativeValue, GraphQueryArgs args);

		/// <summary>
		/// GetPlots and GetOrientation go from an axis back to its plots and direction, the reverse
		/// of GetAxis.
		/// </summary>
		IEnumerable<IPlotObserver> GetPlots(IScale axis);
		Orientation GetOrientation(IScale axis);

		IScaleObserver GetDefaultAxis(Orientation orientation);
		IScaleObserver GetAxis(IPlot plot, Orientation orientation);
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
			Justification = "By design")]
		IPlotObserver GetDefaultPlot();
		IPlotObserver GetPlotObserver(IPlot plot);

		IScaleObserver GetScaleObserver(IScale scale);

		bool ContainsAxis(IScale axis);
		bool ContainsScale(IScale scale);
		bool ContainsPlot(IPlot plot);
	}
}
