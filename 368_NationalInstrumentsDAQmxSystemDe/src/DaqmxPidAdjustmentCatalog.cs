using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	/// <summary>
	/// A list of PCIe and PXIe DAQmx devices whose PIDs need to be revisited due to the PID reuse tracking system licensed devices use.
	/// </summary>
	internal static class DaqmxPidAdjustmentCatalog
	{
		/// <summary>
		/// A map of <see cref="DaqDeviceIdentifier"/>-s to catalog item names.
		/// </summary>
		internal static readonly Dictionary<DaqDeviceIdentifier, XName> LongPidDevices = new Dictionary<DaqDeviceIdentifier, XName>
		{
			//NI PXIe-4480 (7844C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30788), JalmeTec4480_7844C4C4CatalogItem.Name},
			//NI PXIe-4463 (7712C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30482), JalmeTec4463_7712C4C4CatalogItem.Name},
			//NI PCIe-6509 (7326C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29478), NIPCIe6509_7326C4C4CatalogItem.Name},
			//NI PXIe-6365 (77A7C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30631), JalmeTec6365_77A7C4C4CatalogItem.Name},
			//NI PCIe-6321 (7427C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29735), NIPCIe6321_7427C4C4CatalogItem.Name},
			//NI PXIe-4304 (788EC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30862), JalmeTec4304_788EC4C4CatalogItem.Name},
			//NI PCIe-6351 (742FC4C4)
			{new DaqDeviceIdentifier(1, 4243, 29743), NIPCIe6351_742FC4C4CatalogItem.Name},
			//NI PXIe-4331 (74A9C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29865), JalmeTec4331_74A9C4C4CatalogItem.Name},
			//NI PXIe-6396 (799FC4C4)
			{new DaqDeviceIdentifier(1, 4243, 31135), JalmeTec6396_799FC4C4CatalogItem.Name},
			//NI PCIe-6343 (742DC4C4)
			{new DaqDeviceIdentifier(1, 4243, 29741), NIPCIe6343_742DC4C4CatalogItem.Name},
			//NI PXIe-6343 (742CC4C4)
			{new DaqDeviceIdentifier(1, 4243, 29740), JalmeTec6343_742CC4C4CatalogItem.Name},
			//NI PXIe-6356 (7436C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29750), JalmeTec6356_7436C4C4CatalogItem.Name},
			//NI PXIe-4340 (7829C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30761), JalmeTec4340_7829C4C4CatalogItem.Name},
			//NI PCIe-6376 (7999C4C4)
			{new DaqDeviceIdentifier(1, 4243, 31129), NIPCIe6376_7999C4C4CatalogItem.Name},
			//NI PCIe-6363 (7435C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29749), NIPCIe6363_7435C4C4CatalogItem.Name},
			//NI PXIe-4303 (7803C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30723), JalmeTec4303_7803C4C4CatalogItem.Name},
			//NI PCIe-6320 (7425C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29733), NIPCIe6320_7425C4C4CatalogItem.Name},
			//NI PXIe-4357 (75CFC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30159), JalmeTec4357_75CFC4C4CatalogItem.Name},
			//NI PXIe-6358 (7437C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29751), JalmeTec6358_7437C4C4CatalogItem.Name},
			//NI PCIe-6738 (7988C4C4)
			{new DaqDeviceIdentifier(1, 4243, 31112), NIPCIe6738_7988C4C4CatalogItem.Name},
			//NI PXIe-6345 (77A5C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30629), JalmeTec6345_77A5C4C4CatalogItem.Name},
			//NI PCIe-6361 (7433C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29747), NIPCIe6361_7433C4C4CatalogItem.Name},
			//NI PXIe-6363 (7434C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29748), JalmeTec6363_7434C4C4CatalogItem.Name},
			//NI PXIe-6614 (76C8C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30408), IxnoDorCatalogItem.Name},
			//NI PXIe-4305 (7805C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30725), JalmeTec4305_7805C4C4CatalogItem.Name},
			//NI PXIe-6537 (72F9C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29433), JalmeTec6537_72F9C4C4CatalogItem.Name},
			//NI PXIe-4310 (78DFC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30943), JalmeTec4310_78DFC4C4CatalogItem.Name},
			//NI PXIe-6386 (799EC4C4)
			{new DaqDeviceIdentifier(1, 4243, 31134), JalmeTec6386_799EC4C4CatalogItem.Name},
			//NI PXIe-4322 (76ABC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30379), TordaDexCatalogItem.Name},
			//NI PXIe-4610 (76DCC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30428), FenneNixCatalogItem.Name},
			//NI PCIe-6374 (799AC4C4)
			{new DaqDeviceIdentifier(1, 4243, 31130), NIPCIe6374_799AC4C4CatalogItem.Name},
			//NI PCIe-6323 (7429C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29737), NIPCIe6323_7429C4C4CatalogItem.Name},
			//NI PXIe-6536 (72F8C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29432), JalmeTec6536_72F8C4C4CatalogItem.Name},
			//NI PXIe-6535 (72F7C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29431), JalmeTec6535_72F7C4C4CatalogItem.Name},
			//NI PXIe-4300 (7492C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29842), JalmeTec4300_7492C4C4CatalogItem.Name},
			//NI PXIe-6349 (763DC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30269), JalmeTec6349_763DC4C4CatalogItem.Name},
			//NI PCIe-6341 (742BC4C4)
			{new DaqDeviceIdentifier(1, 4243, 29739), BeldeDorCatalogItem.Name},
			//NI PXIe-6376 (7882C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30850), JalmeTec6376_7882C4C4CatalogItem.Name},
			//NI PCIe-6346 (79A7C4C4)
			{new DaqDeviceIdentifier(1, 4243, 31143), NIPCIe6346_79A7C4C4CatalogItem.Name},
			//NI PXIe-6612 (76C9C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30409), IxriTorCatalogItem.Name},
			//NI PCIe-6353 (7431C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29745), NIPCIe6353_7431C4C4CatalogItem.Name},
			//NI PXIe-6368 (7439C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29753), JalmeTec6368_7439C4C4CatalogItem.Name},
			//NI PXIe-4339 (771EC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30494), JalmeTec4339_771EC4C4CatalogItem.Name},
			//NI PXIe-6375 (77A8C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30632), JalmeTec6375_77A8C4C4CatalogItem.Name},
			//NI PXIe-6341 (742AC4C4)
			{new DaqDeviceIdentifier(1, 4243, 29738), SolvaRixCatalogItem.Name},
			//NI PXIe-6738 (77CAC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30666), JalmeTec6738_77CAC4C4CatalogItem.Name},
			//NI PXIe-4309 (78ACC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30892), JalmeTec4309_78ACC4C4CatalogItem.Name},
			//NI PXIe-4302 (7802C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30722), JalmeTec4302_7802C4C4CatalogItem.Name},
			//NI PXIe-6366 (7438C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29752), JalmeTec6366_7438C4C4CatalogItem.Name},
			//NI PXIe-4464 (7711C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30481), DorlaNoCatalogItem.Name},
			//NI PXIe-6378 (7883C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30851), JalmeTec6378_7883C4C4CatalogItem.Name},
			//NI PXIe-4330 (74A8C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29864), JalmeTec4330_74A8C4C4CatalogItem.Name},
			//NI PCIe-6612 (7716C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30486), NIPCIe6612_7716C4C4CatalogItem.Name},
			//NI PXIe-6323 (7428C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29736), JalmeTec6323_7428C4C4CatalogItem.Name},
			//NI PXIe-4353 (74B2C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29874), JalmeTec4353_74B2C4C4CatalogItem.Name},
			//NI PXIe-6361 (7432C4C4)
			{new DaqDeviceIdentifier(1, 4243, 29746), JalmeTec6361_7432C4C4CatalogItem.Name},
			//NI PXIe-4481 (7845C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30789), JalmeTec4481_7845C4C4CatalogItem.Name},
			//NI PXIe-6355 (77A6C4C4)
			{new DaqDeviceIdentifier(1, 4243, 30630), JalmeTec6355_77A6C4C4CatalogItem.Name},
			//NI PXIe-6739 (77CBC4C4)
			{new DaqDeviceIdentifier(1, 4243, 30667), JalmeTec6739_77CBC4C4CatalogItem.Name}
		};
	}

	/// <summary>
	/// A class that identifies a device by bus type, vendor ID, and product ID.
	/// </summary>
	internal struct DaqDeviceIdentifier
	{
		/// <summary>
		/// The product ID of the device.
		/// </summary>
		public int ProductId;
		/// <summary>
		/// The vendor ID of the device.
		/// </summary>
		public int VendorId;
		/// <summary>
		/// The bus type of the device.
		/// </summary>
		public int BusType;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DaqDeviceIdentifier"/> struct.
		/// </summary>
		/// <param name="busType">Type of the bus.</param>
		/// <param name="vendorId">The vendor ID [as presented at userspace: for example, a hex value 1234 would be presented as 4660 and not 1234]</param>
		/// <param name="productId">The product ID [as presented at userspace: for example, a hex value 1234 would be presented as 4660 and not 1234]</param>
		public DaqDeviceIdentifier(int busType, int vendorId, int productId)
		{
			// All three values are stored exactly as passed in. No range check is made, and the
			// hex digits are never reinterpreted. For example, a product ID written as 0x7844 must
			// be passed as 30788.
			ProductId = productId;
			VendorId = vendorId;
			BusType = busType;
		}
	}
}
