using System;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityYAxis"/> type to and from other representations for
	/// the case where the owner is an <see cref="IntensityPlot"/> type.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal class IntensityPlotYAxisConverter : IntensityYAxisConverter
	{
		/// <summary>
		/// Gets the context instance type this converter filters the values for.
		/// </summary>
		protected override Type ContextFilterType => typeof(IntensityPlot);

		/// <summary>
		/// Gets a value indicating whether the standard values returned by this converter should exclude null.
		/// </summary>
		protected override bool ExcludeNullFromStandardValues => true;
	}
}
