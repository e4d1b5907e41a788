/*
 * When a Y axis is removed from the collection, a complex plot that used it is pointed at the
 * default Y axis. The change goes through the plot's YAxis property descriptor rather than a
 * direct assignment.
 */
using System;
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	class ComplexYAxisCollectionEditor : ComplexAxisCollectionEditor
	{
		public ComplexYAxisCollectionEditor(Type type) : base(type)
		{
		}

		protected override void UpdatePlot(ComplexPlot plot, object removedItem, ComplexXAxis defaultComplexXAxis, ComplexYAxis defaultComplexYAxis)
		{
			if (plot != null && plot.YAxis == removedItem && removedItem != defaultComplexYAxis)
			{
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(plot)["YAxis"];
				if (descriptor != null)
				{
					descriptor.SetValue(plot, defaultComplexYAxis);
				}
			}
		}
	}
}
