using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
	/// <summary>
	/// Interface whose instances are used to format raw register values expressed as double (off the render
	/// thread) into user readable string (on the render thread)
	/// </summary>
	/// <remarks>Instances of the class tend to have very short life cycles.  One such instance is created for
	/// each of the controls when the IU needs to refresh</remarks>
	public interface INumericValueFormatter : IMeasurementValueFormatter, IValueFormatter
	{
		/// <summary>Gets or sets the units that describes the value passed to the Format method</summary>
		IUnits Units { get; set; }

		/// <summary>Processes a value such that it is converted to the units preferred by the UI operator</summary>
		/// <param name="value">A string representation of the value expressed in native units</param>
		/// <returns>A string representation of the value expressed in the units preferred by the UI operator</returns>
		double UpdateUnit(double value);
	}
}
