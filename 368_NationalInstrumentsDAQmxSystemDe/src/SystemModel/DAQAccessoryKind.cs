using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a DAQ accessory
	/// </summary>
	[ExportKind(typeof(DAQAccessoryKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DAQAccessoryKind : AccessoryKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DAQAccessory", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
