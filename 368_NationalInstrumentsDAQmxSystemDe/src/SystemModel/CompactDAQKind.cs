using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a CompactDAQ connector port
	/// </summary>
	[ExportKind(typeof(CompactDAQKind))]
	public class CompactDAQKind : ConnectorPortKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQ", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
