using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(DAQPXIModuleKind), IsAbstract = true)]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DAQPXIModuleKind : PxiModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DAQPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an AOSeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(AOSeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class AOSeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an ESeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(ESeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class ESeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.ESeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a MSeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(MSeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class MSeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a SCSeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(SCSeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class SCSeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.SCSeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a SSeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(SSeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class SSeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a TIOSeries PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(TIOSeriesPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class TIOSeriesPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a DSA PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(DSAPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DSAPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DSAPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a Digital IO PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(DigitalIOPXIModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DigitalIOPXIModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOPXIModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
	/// <summary>
	/// Describes an AOSeriesPXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(AOSeriesPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class AOSeriesPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.AOSeriesPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an XSeries PXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(XSeriesPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class XSeriesPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.XSeriesPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a MSeriesPXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(MSeriesPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class MSeriesPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.MSeriesPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a SCExpressPXI PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(SCExpressPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class SCExpressPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.SCExpressPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a SSeriesPXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(SSeriesPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class SSeriesPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.SSeriesPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a TIOSeriesPXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(TIOSeriesPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class TIOSeriesPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.TIOSeriesPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a DSAPXIe PXI DAQ Device
	/// </summary>
	[ExportKind(typeof(DSAPXIeModuleKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DSAPXIeModuleKind : DAQPXIModuleKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DSAPXIeModule", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
