using NationalInstruments.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a CompactDAQ FieldDAQ bank
	/// </summary>
	[ExportKind(typeof(FieldDAQBankKind))]
	public class FieldDAQBankKind : CompactDAQModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("DAQmx.FieldDAQBank", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
