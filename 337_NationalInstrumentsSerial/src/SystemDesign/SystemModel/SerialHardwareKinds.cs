namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>
	/// Catalog kind for PXI serial modules that is used by the device catalog items.
	/// </summary>
	[global::NationalInstruments.SourceModel.ExportKind(typeof(PxiSerialModuleKind))]
	public class PxiSerialModuleKind : global::NationalInstruments.Pxi.SystemModel.PxiModuleKind
	{
		/// <summary>The unique name of this model kind.</summary>
		public static readonly global::NationalInstruments.SourceModel.KindName Name =
			global::NationalInstruments.SourceModel.KindName.Get(
			"Serial.PxiModule",
			"http://www.ni.com/Serial.SystemDesign/SystemModel");
	}

	/// <summary>
	/// Catalog kind for PCI serial modules that is used by the device catalog items.
	/// </summary>
	[global::NationalInstruments.SourceModel.ExportKind(typeof(PciSerialModuleKind))]
	public class PciSerialModuleKind : global::NationalInstruments.Desktop.SystemModel.DesktopModuleKind
	{
		/// <summary>The unique name of this model kind.</summary>
		public static readonly global::NationalInstruments.SourceModel.KindName Name =
			global::NationalInstruments.SourceModel.KindName.Get(
			"Serial.PciModule",
			"http://www.ni.com/Serial.SystemDesign/SystemModel");
	}

	/// <summary>
	/// Catalog kind for USB serial devices that is used by the device catalog items.
	/// </summary>
	[global::NationalInstruments.SourceModel.ExportKind(typeof(UsbSerialDeviceKind))]
	public class UsbSerialDeviceKind : global::NationalInstruments.SystemModel.DeviceKind
	{
		/// <summary>The unique name of this model kind.</summary>
		public static readonly global::NationalInstruments.SourceModel.KindName Name =
			global::NationalInstruments.SourceModel.KindName.Get(
			"Serial.UsbDevice",
			"http://www.ni.com/Serial.SystemDesign/SystemModel");
	}
}
