using System;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A base class for implementing collection editors on IAxis collections.
	/// </summary>
	class AxisCollectionEditor : CollectionEditorBase
	{
		/// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		/// <param name="type">The type of the collection.</param>
		public AxisCollectionEditor(Type type) : base(type)
		{
		}

        /// <summary>
        /// Sets the items in the collection to the specified value.
        /// </summary>
        /// <param name="editValue">The original editValue.</param>
        /// <param name="value">The value returned by the user from the CollectionEditor dialog.</param>
        /// <returns>The value after the set was completed.</returns>
		protected override object SetItems(object editValue, object[] value)
		{
			// An axis collection must keep at least one axis, so an empty result is rejected
			// before anything is changed.
			if (value.Length == 0)
			{
				// Invalid operation, throw exception.
				throw ExceptionBuilder.CollectionEmpty(CollectionType.Name);
			}

			// The old items are captured before the base set so the removed axes can be found
			// afterwards.
			object[] oldItems = GetItems(editValue);
			object returnValue = base.SetItems(editValue, value);

			IXYGraph xyGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
			if (xyGraph != null)
			{
				object[] removedItems = GetRemovedItems(oldItems, value);

				// The first remaining axis of each kind, if any, is the default passed on; either
				// may be null when that collection is empty.
				XAxis defaultXAxis = null;
				YAxis defaultYAxis = null;
				if (xyGraph.XAxes.Count > 0)
					defaultXAxis = xyGraph.XAxes[0] as XAxis;
				if (xyGraph.YAxes.Count > 0)
					defaultYAxis = xyGraph.YAxes[0] as YAxis;

				// Every plot is visited for every removed axis, so a subclass can move plots off
				// an axis that no longer exists.
				foreach (Object removedItem in removedItems)
				{
					foreach (XYPlot plot in ((IGraph)xyGraph).GetPlotCollection())
					{
						UpdatePlot(plot, removedItem, defaultXAxis, defaultYAxis);
					}
				}
			}

			return (returnValue);
		}

		/// <summary>
		/// A virtual method for aiding in the implementation of SetItems.  This is called
		/// after the collection has been set, once for each removed item.
		/// </summary>
		/// <param name="plot">The plot to update if required - may be null</param>
		/// <param name="removedItem">The item that was removed from the collection</param>
		/// <param name="defaultXAxis">The default XAxis if one exists first XAxis if one exists or null - may be null.</param>
		/// <param name="defaultYAxis">The default YAxis if one exists first XAxis if one exists or null - may be null.</param>
		protected virtual void UpdatePlot(XYPlot plot, Object removedItem, XAxis defaultXAxis, YAxis defaultYAxis)
		{
		}
	}
}
