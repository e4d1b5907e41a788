/*
 * Report formats numbered 0 to 2; Xml is the default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ReportType
	{
		Xml,
		Html,
		TechnicalSupportZip
	}
}
