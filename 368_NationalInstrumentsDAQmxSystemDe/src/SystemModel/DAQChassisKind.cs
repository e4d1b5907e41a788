using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes a DAQ Chassis
	/// </summary>
	[ExportKind(typeof(DAQChassisKind), IsAbstract = true)]
	[SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces")]
	public class DAQChassisKind : ChassisKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.DAQChassis", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a CompactDAQ USB chassis
	/// </summary>
	[ExportKind(typeof(CompactDAQUSBChassisKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "cDAQ")]
	public class CompactDAQUSBChassisKind : DAQChassisKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQUSBChassis", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a CompactDAQ Network chassis
	/// </summary>
	[ExportKind(typeof(CompactDAQNetworkChassisKind))]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "cDAQ")]
	public class CompactDAQNetworkChassisKind : DAQChassisKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.CompactDAQNetworkChassis", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

	/// <summary>
	/// Describes a CompactDAQ FieldDAQ device
	/// </summary>
	[ExportKind(typeof(FieldDAQDeviceKind))]
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "DAQ")]
	public class FieldDAQDeviceKind : DAQChassisKind
	{
		/// <summary>
		/// The name of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DAQmx.FieldDAQDevice", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}

}
