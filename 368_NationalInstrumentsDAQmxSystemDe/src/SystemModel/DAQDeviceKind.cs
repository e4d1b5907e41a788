using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a DAQ Device
	/// </summary>
	[ExportKind(typeof(DAQDeviceKind), IsAbstract = true)]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DAQDeviceKind : DeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DAQDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}


	/// <summary>
	/// Describes an educational USB DAQ device
	/// </summary>
	[ExportKind(typeof(EducationalUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class EducationalUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.EducationalUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes an XSeries DAQ device
	/// </summary>
	[ExportKind(typeof(XSeriesUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class XSeriesUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.XSeriesUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a MSeries DAQ device
	/// </summary>
	[ExportKind(typeof(MSeriesUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class MSeriesUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.MSeriesUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a low cost USB DAQ device
	/// </summary>
	[ExportKind(typeof(LowCostUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class LowCostUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.LowCostUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a digital IO USB device
	/// </summary>
	[ExportKind(typeof(DigitalIOUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DigitalIOUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DigitalIOUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a Dynamic Signal Acquisition USB device
	/// </summary>
	[ExportKind(typeof(DSAUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class DSAUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DSAUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}



	/// <summary>
	/// Describes a BSeries DAQ device
	/// </summary>
	[ExportKind(typeof(BSeriesUSBDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class BSeriesUSBDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.BSeriesUSBDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a NetworkDAQ device
	/// </summary>
	[ExportKind(typeof(NetworkDAQDeviceKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	public class NetworkDAQDeviceKind : DAQDeviceKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.NetworkDAQDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

}
