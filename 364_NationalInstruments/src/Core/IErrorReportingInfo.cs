namespace NationalInstruments.Core
{
	/// <summary>
	/// Provides information used for error reporting.
	/// </summary>
	public interface IErrorReportingInfo
	{
		/// <summary>
		/// Gets the endpoint that error reports are sent to.
		/// </summary>
		string ReportingEndpoint { get; }
	}
}
