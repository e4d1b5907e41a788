/*
 * Collection editor for axes that rejects an empty collection. After the new items are committed,
 * it lets a subclass update every plot of the owning graph for each axis that was removed.
 */
using System;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisCollectionEditor : CollectionEditorBase
	{
	    public AxisCollectionEditor(Type type)
			: base(type)
		{
		}
		
		protected override object SetItems(object editValue, object[] value)
		{
			if (value.Length == 0)
				throw DesignExceptionBuilder.CollectionEmpty(CollectionType.Name);
			
			// The old items are read before base.SetItems replaces them, so the removed ones can
			// be found afterwards.
			object[] currentObjects = GetItems(editValue);
			
			object retValue = base.SetItems(editValue, value);
			
			IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
			
			if (graph != null)
			{
				object[] removedCustomItems = GetRemovedItems(currentObjects, value);

				// Defaults are the first X and Y axes, read after the update, or null when a
				// collection is empty.
				XAxis defaultXAxis = null;
				YAxis defaultYAxis = null;
				
				if (graph.XAxes.Count > 0)
					defaultXAxis = graph.XAxes[0];
				
				if (graph.YAxes.Count > 0)
					defaultYAxis = graph.YAxes[0];
				
				foreach (object removedCustomItem in removedCustomItems)
				{
					foreach (XYPlot plot in graph.GetPlotCollection())
						UpdatePlot(plot, removedCustomItem, defaultXAxis, defaultYAxis);
				}
			}

			return retValue;
		}
		
		/// <summary>
		/// Called once per plot for each removed item; does nothing here.
		/// </summary>
		protected virtual void UpdatePlot(XYPlot plot, object removedItem, XAxis defaultXAxis, YAxis defaultYAxis)
		{
		}
	}
}
