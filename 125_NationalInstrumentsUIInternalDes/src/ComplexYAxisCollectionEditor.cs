using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// ComplexYAxis collection designer
	/// </summary>
	internal class ComplexYAxisCollectionEditor : ComplexAxisCollectionEditor
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">Type</param>
		public ComplexYAxisCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// Correct the assignments for any relationship properties
		/// </summary>
		/// <param name="plot">Plot whose assignments we're correcting.</param>
		/// <param name="removedItem">Axis we deleted and need to unassign from the plot.</param>
		/// <param name="defaultComplexXAxis">Default x-axis.</param>
		/// <param name="defaultComplexYAxis">Default y-axis.</param>
		protected override void UpdatePlot(ComplexPlot plot, object removedItem, ComplexXAxis defaultComplexXAxis,
			ComplexYAxis defaultComplexYAxis)
		{
			if (null != plot)
			{
				// Only plots bound to the removed y-axis are moved, and never when the removed
				// axis is the default y-axis.
				if (plot.YAxis == removedItem && removedItem != defaultComplexYAxis)
				{
					// Setting YAxis through its descriptor lets the designer track the change for
					// undo and serialization.
					PropertyDescriptor prop = TypeDescriptor.GetProperties(plot)["YAxis"];
					if (null != prop)
						prop.SetValue(plot, defaultComplexYAxis);
				}
			}
		}
	}	// ComplexYAxisCollectionEditor
}	// NationalInstruments.UI.Internal.Design
