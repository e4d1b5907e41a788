using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
	/// <summary>The CompactPCIe connector on the peripheral side of a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(CompactPciePeripheralConnectorPortKind))]
	public class CompactPciePeripheralConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="CompactPciePeripheralConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.CompactPciePeripheral", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The basic PXIe connector on a PXIe chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(PxiePeripheralConnectorPortKind))]
	public class PxiePeripheralConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="PxiePeripheralConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.PxiePeripheral", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The CompactPCI connector on the peripheral side of a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(CompactPciPeripheralConnectorPortKind))]
	public class CompactPciPeripheralConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="CompactPciPeripheralConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.CompactPciPeripheral", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The basic PXI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(PxiPeripheralConnectorPortKind))]
	public class PxiPeripheralConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="PxiPeripheralConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.PxiPeripheral", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The CompactPCI/PXI hybrid connector on the peripheral side of a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(CompactPciHybridConnectorPortKind))]
	public class CompactPciHybridConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="CompactPciHybridConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.CompactPciHybrid", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The basic PXI connector in the hybrid location of a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(PxiHybridConnectorPortKind))]
	public class PxiHybridConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="PxiHybridConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.PxiHybrid", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The timing interconnect side of the PXIe hybrid connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(PxieTimingConnectorPortKind))]
	public class PxieTimingConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="PxieTimingConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.PxieTiming", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The system manager side of the PXI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(Pxi1ControllerConnectorPortKind))]
	public class Pxi1ControllerConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="Pxi1ControllerConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.Pxi1Controller", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>The system manager side of the PXIe connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportKind(typeof(PxieControllerConnectorPortKind))]
	public class PxieControllerConnectorPortKind : ConnectorPortKind
	{
		/// <summary>KindName of the <see cref="PxieControllerConnectorPortKind"/>.</summary>
		public static readonly KindName Name = KindName.Get("PxiConnector.PxieController", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
