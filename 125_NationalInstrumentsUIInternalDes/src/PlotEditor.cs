/*
 * Legend item source editor for plots; it hands its base the type converter that TypeDescriptor
 * registers for Plot.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	internal class PlotEditor : LegendItemSourceEditor
	{
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(Plot)); }
		}
	}
}
