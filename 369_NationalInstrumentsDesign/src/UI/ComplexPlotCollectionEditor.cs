using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for ComplexPlotCollectionEditor.
	/// </summary>
	internal class ComplexPlotCollectionEditor : CollectionEditorBase
	{
		#region Public constructors
		/// <summary>
		/// Initializes new instance of <see cref="ComplexPlotCollectionEditor"/> class using the specified collection type.
		/// </summary>
		/// <param name="type">Type of collection</param>
		public ComplexPlotCollectionEditor(Type type) : base(type) {}
		#endregion
		#region overrides
		/// <summary>
		/// Create new instance of item in collection.
		/// </summary>
		/// <param name="itemType">Type of item</param>
		/// <returns>New object</returns>
		protected override object CreateInstance(Type itemType)
		{
			// Items that are not ComplexPlot are returned unchanged without axis defaults.
			object created = base.CreateInstance(itemType);
			ComplexPlot newPlot = created as ComplexPlot;
			
			if (newPlot != null) 
			{
				IComplexGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
				if (graph != null)
				{
					//Initialize axis references to first XAxis and first YAxis
					
					//Initialize XAxis
					if (graph.XAxes.Count > 0)
					{
						// Setting the axis through its PropertyDescriptor, not directly, lets the
						// designer record the change for undo and serialization.
						PropertyDescriptor xAxisDescriptor = TypeDescriptor.GetProperties(newPlot)["XAxis"];
	
						if (xAxisDescriptor != null)
						{
							// A new plot binds to the first x axis; a graph with no x axes leaves
							// the property at the plot's own default.
							xAxisDescriptor.SetValue(newPlot, graph.XAxes[0]);
						}
					}
					
					//Initialize YAxis
					if (graph.YAxes.Count > 0)
					{
						//Set the plot's YAxis property to graph YAxes(0)
						PropertyDescriptor yAxisDescriptor = TypeDescriptor.GetProperties(newPlot)["YAxis"];
	
						if (yAxisDescriptor != null)
						{
							yAxisDescriptor.SetValue(newPlot, graph.YAxes[0]);
						}
					}
				}
			}

			return created;
		}

		/// <summary>
		/// Destroy the instance.
		/// </summary>
		/// <param name="instance">Instance of item</param>
		protected override void DestroyInstance(object instance)
		{
			IComplexGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;

            if (graph != null)
			{
				//Iterate and reset BasePlot for all plots that reference this plot
				foreach (ComplexPlot plot in graph.GetPlotCollection())
				{
					// Any plot that used the removed plot as its fill base is cleared first, so no
					// plot keeps a reference to a plot no longer in the collection.
					if (plot != null && plot.BasePlot == instance)
					{
						//This is a base plot for the plot that is about to be removed, reset
						PropertyDescriptor basePlotDescriptor = TypeDescriptor.GetProperties(plot)["BasePlot"];
                        if (basePlotDescriptor != null)
                        {
                            // Setting through the descriptor keeps the reset inside the designer's
                            // change tracking.
                            basePlotDescriptor.SetValue(plot, null);
                        }
					}
				}
			}
			base.DestroyInstance (instance);
		}
		
		/// <summary>
		/// Sets the items in the collection to to value array.
		/// </summary>
		/// <param name="editValue">Object to update</param>
		/// <param name="value">Items to update with</param>
		/// <returns>Value of the collection after the items have been set</returns>
		protected override object SetItems(object editValue, object[] value)
		{
			// An empty plot collection is rejected; the graph must always keep at least one plot.
			if (value.Length == 0)
			{
				throw ExceptionBuilder.CollectionEmpty(CollectionType.Name);
			}

			object ret = base.SetItems(editValue, value);
			
			IComplexGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
            if (graph != null)
			{
				//verify the base plot references
				object [] oldValues = GetItems(editValue);

				//Get removed Items
				GetRemovedItems(oldValues, value);
			}
			return ret;
		}
		#endregion
	}
	
}
