/*
 * Collection editor for a graph's XY plots that keeps plot-to-axis and cursor-to-plot links
 * consistent. A new plot is bound to the graph's first X axis and first Y axis, if they exist. A
 * destroyed plot is cleared from the BasePlot of each plot that referred to it. Committing the
 * list rejects an empty array, then moves each cursor on a removed plot to the graph's first plot.
 * Every step finds the graph again from the edited Instance, and when no IXYGraph resolves, only
 * the base behaviour runs.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Collections;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for XYPlotCollectionEditor.
	/// </summary>
	internal class XYPlotCollectionEditor : CollectionEditorBase
	{
		public XYPlotCollectionEditor(Type type)
			: base(type)
		{
		}
		protected override object CreateInstance(Type itemType)
		{
			// The result stays null if the base creates something that is not an XYPlot, and it is
			// then returned without axis setup.
			XYPlot plot = base.CreateInstance (itemType) as XYPlot;
			if (plot != null)
			{
				IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
				if (graph != null)
				{
					if (graph.XAxes.Count > 0)
					{
						// The axis is set through the type descriptor instead of the property, and
						// nothing is set when the plot has no XAxis property.
						PropertyDescriptor xAxisDescriptor = TypeDescriptor.GetProperties(plot)["XAxis"];
						if (xAxisDescriptor != null)
							xAxisDescriptor.SetValue(plot, graph.XAxes[0]);
					}
					if (graph.YAxes.Count > 0)
					{
						PropertyDescriptor yAxisDescriptor = TypeDescriptor.GetProperties(plot)["YAxis"];
						if (yAxisDescriptor != null)
							yAxisDescriptor.SetValue(plot, graph.YAxes[0]);
					}
				}
			}

			return plot;
		}

		/// <summary>
		/// The references are cleared before the base destroys the instance, so no plot is left
		/// pointing at it as BasePlot.
		/// </summary>
		protected override void DestroyInstance(object instance)
		{
			IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
			if (graph != null)
			{
				IList plotList = graph.GetPlotCollection();
				foreach (XYPlot plot in plotList)
				{
					if (plot != null && plot.BasePlot == instance)
					{
						PropertyDescriptor descriptor = TypeDescriptor.GetProperties(plot)["BasePlot"];
						if (descriptor != null)
							descriptor.SetValue(plot, null);
					}
				}
			}
			base.DestroyInstance (instance);
		}

		protected override object SetItems (object editValue, object[] value)
		{
			// The check runs before base.SetItems, so an empty list throws and nothing is changed.
			if(value.Length == 0)
			{
				//we do not allow set items with an empty array
				throw ExceptionBuilder.CollectionEmpty(CollectionType.Name);
			}
			// The base commit comes first, so the plot list read below reflects the committed
			// items.
			object ret = base.SetItems (editValue, value);

			IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
			if (graph != null)
			{
				object[] sourceItems = GetItems(editValue);
				// The plots that GetRemovedItems reports from the editor's items compared with the
				// new array are the only ones whose cursors get moved.
				object[] removedItems = GetRemovedItems(sourceItems, value);
				IList plotList = graph.GetPlotCollection();
				XYPlot defaultPlot = null;
				// The default plot is the first plot in the graph's list, and it stays null when
				// the list is empty.
				if (plotList.Count > 0)
					defaultPlot = plotList[0] as XYPlot;
				foreach (object item in removedItems)
				{
					//update cursors;
					foreach (XYCursor cursor in graph.Cursors)
					{
						// Each pair of removed item and cursor is checked on its own, so a cursor
						// is moved only if it was on that removed plot.
						UpdateCursor(cursor, item, defaultPlot);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Moves the cursor to the default plot only when its Plot is the removed item, compared by
		/// reference, and the removed item is not the default itself. Example: with the cursor on
		/// plot B, B removed and A first, Plot becomes A.
		/// </summary>
		protected virtual void UpdateCursor (XYCursor cursor, object removedItem, XYPlot defaultPlot)
		{
			PropertyDescriptor plotDescriptor = TypeDescriptor.GetProperties(cursor)["Plot"];
			if (plotDescriptor != null && cursor != null && plotDescriptor.GetValue(cursor) == removedItem && removedItem != defaultPlot)
				plotDescriptor.SetValue(cursor, defaultPlot);
		}
	}
}
