using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a CompactDAQ module
	/// </summary>
	[ExportKind(typeof(CompactDAQModuleKind))]
	public class CompactDAQModuleKind : ModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
