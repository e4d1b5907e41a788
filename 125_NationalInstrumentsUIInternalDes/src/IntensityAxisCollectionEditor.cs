using System;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Collection editor for the axes of an intensity graph.
	/// </summary>
	internal class IntensityAxisCollectionEditor : CollectionEditorBase
	{
		public IntensityAxisCollectionEditor(Type type) : base(type) { }
		
		/// <summary>
		/// An empty collection is rejected before anything changes, so at least one axis always
		/// remains.
		/// </summary>
		protected override object SetItems(object editValue, object[] value) 
		{
			if (value.Length == 0) 
			{
				throw DesignExceptionBuilder.CollectionEmpty(this.CollectionType.Name);
			}

			// The old items are captured before base.SetItems replaces them, because the removed
			// items are computed from them.
			object[] oldItems = this.GetItems(editValue);

			object retValue = base.SetItems(editValue, value);

			IIntensityGraph graph = DesignUtility.GetInstanceOfType(this.Instance, typeof(IIntensityGraph)) as IIntensityGraph;

			if (graph != null) 
			{
				// Get all the items that were removed.
				object[] removedItems = GetRemovedItems(oldItems, value);

				// As they were removed, ensure that the default axes are changed to something that is still valid
				// (We do this by setting the property to the first axes we don't know anything else about this proeprty at this point, so it's just a best-effort to keep it referencing an existing axes)
				IntensityXAxis defaultXAxis = null;
				IntensityYAxis defaultYAxis = null;
				ColorScale defaultColorScale = null;

				// The defaults are read after SetItems, so they refer to surviving items. Each
				// stays null if its collection is empty.
				if (graph.XAxes.Count > 0)
				{
					defaultXAxis = graph.XAxes[0];
				}

				if (graph.YAxes.Count > 0)
				{
					defaultYAxis = graph.YAxes[0];
				}
				if (graph.ColorScales.Count > 0)
				{
					defaultColorScale = graph.ColorScales[0];
				}

				// Go through the removed items, seeing if we have anything else to fix up...
				foreach (object removedItem in removedItems) 
				{
					// UpdatePlot is called once per removed item for every plot. The base
					// implementation does nothing.
					foreach (IntensityPlot plot in graph.GetPlotCollection()) 
					{
						UpdatePlot(plot, removedItem, defaultXAxis, defaultYAxis, defaultColorScale);
					}
				}
			}

			return retValue;
		}

		/// <summary>
		/// Override this function to provide updating of plots when items are removed from the collection.
		/// </summary>
		/// <param name="plot">The plot to update.</param>
		protected virtual void UpdatePlot(IntensityPlot plot, object removedItem, IntensityXAxis defaultXAxis, IntensityYAxis defaultYAxis, ColorScale defaultColorScale)
		{
		}
	}
}
