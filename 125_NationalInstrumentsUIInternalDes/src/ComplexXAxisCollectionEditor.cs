using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// ComplexXAxis collection designer
	/// </summary>
	internal class ComplexXAxisCollectionEditor : ComplexAxisCollectionEditor
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">Type</param>
		public ComplexXAxisCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// Correct the assignments for any relationship properties
		/// </summary>
		/// <param name="plot">Plot whose assignments we're correcting.</param>
		/// <param name="removedItem">Axis we deleted and need to unassign from the plot.</param>
		/// <param name="defaultComplexXAxis">Default x-axis</param>
		/// <param name="defaultComplexYAxis">Default y-axis</param>
		protected override void UpdatePlot(ComplexPlot plot, object removedItem, ComplexXAxis defaultComplexXAxis,
			ComplexYAxis defaultComplexYAxis)
		{
			if (null != plot)
			{
				// A plot is only reassigned when it used the removed axis, and never when the
				// removed axis is the default axis itself.
				if (plot.XAxis == removedItem && removedItem != defaultComplexXAxis)
				{
					// The assignment goes through the property descriptor so the designer sees it
					// as a component change and records it for undo.
					PropertyDescriptor prop = TypeDescriptor.GetProperties(plot)["XAxis"];
					if (null != prop)
						prop.SetValue(plot, defaultComplexXAxis);
				}
			}
		}
	}	// ComplexXAxisCollectionEditor
}	// NationalInstruments.UI.Internal.Design
