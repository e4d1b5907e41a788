using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A Complex Axis collection editor.
	/// </summary>
	internal class ComplexAxisCollectionEditor : NationalInstruments.Internal.Design.CollectionEditorBase
	{
		/// <summary>
		/// Initializes a new instance of the ComplexAxisCollectionEditor class using the specified collection type.
		/// </summary>
		/// <param name="type">The type of the collection.</param>
		public ComplexAxisCollectionEditor(Type type) : base(type)
		{
		}

		/// <inheritdoc />
		protected override object SetItems(object editValue, object[] value)
		{
			// Saving an empty axis collection is rejected with an exception, so the graph always
			// keeps at least one axis of this kind.
			bool isAxisAdded = value.Length > 0;
			if (!isAxisAdded)
				throw NationalInstruments.Internal.Design.DesignExceptionBuilder.CollectionEmpty(CollectionType.Name);

			// The old items are captured before base.SetItems so that the removed axes can be
			// found by comparison afterwards.
			object[] oldItems = GetItems(editValue);

			object result = base.SetItems(editValue, value);

			// update all existing plots
			if (DesignUtility.GetInstanceOfType(this.Instance, typeof(IComplexGraph)) is IComplexGraph graph)
			{
				object[] removedItems = NationalInstruments.Internal.Design.CollectionEditorBase.GetRemovedItems(oldItems, value);

				// get default XAxis and ComplexYAxis before we start removing items.
				ComplexXAxis defaultComplexXAxis = null;
				ComplexYAxis defaultComplexYAxis = null;
				if (graph.XAxes.Count > 0)
					defaultComplexXAxis = graph.XAxes[0];
				if (graph.YAxes.Count > 0)
					defaultComplexYAxis = graph.YAxes[0];
				foreach (object removedItem in removedItems)
				{
					// Every plot is visited once per removed axis. The base UpdatePlot does
					// nothing, and derived editors decide how to rebind.
					foreach (ComplexPlot plot in ((IGraph)graph).GetPlotCollection())
					{
						UpdatePlot(plot, removedItem, defaultComplexXAxis, defaultComplexYAxis);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Updates a plot when axis has been deleted by the collection editor.
		/// </summary>
		protected virtual void UpdatePlot(ComplexPlot plot, 
			object removedItem,
			ComplexXAxis defaultComplexXAxis,
			ComplexYAxis defaultComplexYAxis)
		{
		}
	}
}
