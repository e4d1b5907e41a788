using System.Runtime.Serialization;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Data contract members are kept so the error can be stored as XML in shared data.
	/// </summary>
	[DataContract]
	public class DAQmxError
	{
		public DAQmxError() { }
		/// <summary>
		/// Converts a standard resultset returned from the c++ layer into a DAQmxError that we can use in the UI
		/// </summary>
		public DAQmxError(DAQResultSet resultSet)
		{
			// Each of the three keys must be present, or the constructor throws
			// KeyNotFoundException; a non-numeric code throws FormatException.
			DAQResultSet associatedResultSet = resultSet;
			Code = associatedResultSet.getIntForKey(DAQResultSet.DAQKey.DAQmxErrorCode);
			Description = associatedResultSet.getStringForKey(DAQResultSet.DAQKey.DAQmxErrorCodeDescription);
			ReportItems = associatedResultSet.getStringForKey(DAQResultSet.DAQKey.DAQmxErrorCodeReportItems);
		}
		public DAQmxError(string resultString) : this(DAQResultSet.getDAQResultSetFromString(resultString)) { }

		[DataMember]
		public int Code { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string ReportItems { get; set; }
	}
}
