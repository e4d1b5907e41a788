namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
  /// <summary>Defines an interface for converting values between live documents</summary>
  /// <remarks>Instances of the class <b>MUST</b> be thread safe</remarks>
  public interface IUnitConverter
  {
    /// <summary>Converts a value using the source and destination live document</summary>
    /// <param name="fromUnit">The document that is the source of the convert relationship</param>
    /// <param name="toUnit">The document that is the destination of the convert relationship</param>
    /// <param name="value">The value in the fromUnit's units that are to be converted</param>
    /// <returns>The converted value</returns>
    double Convert(Unit fromUnit, Unit toUnit, double value);
	}
}
