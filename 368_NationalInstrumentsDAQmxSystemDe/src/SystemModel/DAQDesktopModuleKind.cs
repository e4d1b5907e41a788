using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a DAQ Desktop Device
	/// </summary>
	[ExportKind(typeof(DAQDesktopModuleKind), IsAbstract = true)]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DAQDesktopModuleKind : DesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DAQDesktopModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an AO DAQ device
	/// </summary>
	[ExportKind(typeof(AOSeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class AOSeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a BSeries DAQ device
	/// </summary>
	[ExportKind(typeof(BSeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class BSeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.BSeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an ESeries DAQ device
	/// </summary>
	[ExportKind(typeof(ESeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class ESeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.ESeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an MSeries DAQ device
	/// </summary>
	[ExportKind(typeof(MSeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class MSeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a SSeries DAQ device
	/// </summary>
	[ExportKind(typeof(SSeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class SSeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a TIOSeries DAQ device
	/// </summary>
	[ExportKind(typeof(TIOSeriesPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class TIOSeriesPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a DSA DAQ device
	/// </summary>
	[ExportKind(typeof(DSAPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DSAPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DSAPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a Digital IO DAQ device
	/// </summary>
	[ExportKind(typeof(DigitalIOPCIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DigitalIOPCIModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPCIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a MSeries DAQ device
	/// </summary>
	[ExportKind(typeof(MSeriesPCIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class MSeriesPCIeModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPCIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a TIOSeries DAQ device
	/// </summary>
	[ExportKind(typeof(TIOSeriesPCIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class TIOSeriesPCIeModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPCIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an XSeries DAQ device
	/// </summary>
	[ExportKind(typeof(XSeriesPCIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class XSeriesPCIeModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.XSeriesPCIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a Digital IO DAQ device
	/// </summary>
	[ExportKind(typeof(DigitalIOPCIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DigitalIOPCIeModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPCIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an AOSeriesPCIe DAQ device
	/// </summary>
	[ExportKind(typeof(AOSeriesPCIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class AOSeriesPCIeModuleKind : DAQDesktopModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPCIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
