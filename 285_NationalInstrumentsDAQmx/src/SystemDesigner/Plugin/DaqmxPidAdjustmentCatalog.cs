using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	/// <summary>
	/// Maps devices that report a long product ID to their hardware catalog items, so a detected
	/// board or module shows up as the right catalog entry. The table is built once, when the class
	/// is first used.
	/// </summary>
	internal static class DaqmxPidAdjustmentCatalog
	{
		/// <summary>
		/// The third constructor argument is the product code in decimal. Its hex form is the four
		/// hex digits at the end of the catalog item name, so 30788 is 0x7844 and maps to
		/// JalmeTec4480_7844C4C4. Check that the two agree when adding a row. The first two arguments
		/// are the same in every entry. The collection initializer calls Add for each row, so a
		/// repeated identifier throws ArgumentException while the static field is being set up.
		/// That surfaces as a TypeInitializationException, and the class is unusable for the rest
		/// of the process. Row order has no effect on lookups. A lookup only finds an entry if
		/// DaqDeviceIdentifier compares and hashes by the values passed to its constructor. An
		/// identifier that is not in the table gets no adjusted catalog item from here.
		/// </summary>
		internal static readonly Dictionary<DaqDeviceIdentifier, XName> LongPidDevices = new Dictionary<DaqDeviceIdentifier, XName>
		{
			{ new DaqDeviceIdentifier(1, 4243, 30788), SystemModel.JalmeTec4480_7844C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30482), SystemModel.JalmeTec4463_7712C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29478), SystemModel.NIPCIe6509_7326C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30631), SystemModel.JalmeTec6365_77A7C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29735), SystemModel.NIPCIe6321_7427C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30862), SystemModel.JalmeTec4304_788EC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29743), SystemModel.NIPCIe6351_742FC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29865), SystemModel.JalmeTec4331_74A9C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31135), SystemModel.JalmeTec6396_799FC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29741), SystemModel.NIPCIe6343_742DC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29740), SystemModel.JalmeTec6343_742CC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29750), SystemModel.JalmeTec6356_7436C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30761), SystemModel.JalmeTec4340_7829C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31129), SystemModel.NIPCIe6376_7999C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29749), SystemModel.NIPCIe6363_7435C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30723), SystemModel.JalmeTec4303_7803C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29733), SystemModel.NIPCIe6320_7425C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30159), SystemModel.JalmeTec4357_75CFC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29751), SystemModel.JalmeTec6358_7437C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31112), SystemModel.NIPCIe6738_7988C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30629), SystemModel.JalmeTec6345_77A5C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29747), SystemModel.NIPCIe6361_7433C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29748), SystemModel.JalmeTec6363_7434C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30408), SystemModel.IxnoDorCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30725), SystemModel.JalmeTec4305_7805C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29433), SystemModel.JalmeTec6537_72F9C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30943), SystemModel.JalmeTec4310_78DFC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31134), SystemModel.JalmeTec6386_799EC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30379), SystemModel.TordaDexCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30428), SystemModel.FenneNixCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31130), SystemModel.NIPCIe6374_799AC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29737), SystemModel.NIPCIe6323_7429C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29432), SystemModel.JalmeTec6536_72F8C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29431), SystemModel.JalmeTec6535_72F7C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29842), SystemModel.JalmeTec4300_7492C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30269), SystemModel.JalmeTec6349_763DC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29739), SystemModel.BeldeDorCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30850), SystemModel.JalmeTec6376_7882C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 31143), SystemModel.NIPCIe6346_79A7C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30409), SystemModel.IxriTorCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29745), SystemModel.NIPCIe6353_7431C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29753), SystemModel.JalmeTec6368_7439C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30494), SystemModel.JalmeTec4339_771EC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30632), SystemModel.JalmeTec6375_77A8C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29738), SystemModel.SolvaRixCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30666), SystemModel.JalmeTec6738_77CAC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30892), SystemModel.JalmeTec4309_78ACC4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30722), SystemModel.JalmeTec4302_7802C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29752), SystemModel.JalmeTec6366_7438C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30481), SystemModel.DorlaNoCatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30851), SystemModel.JalmeTec6378_7883C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29864), SystemModel.JalmeTec4330_74A8C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30486), SystemModel.NIPCIe6612_7716C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29736), SystemModel.JalmeTec6323_7428C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29874), SystemModel.JalmeTec4353_74B2C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 29746), SystemModel.JalmeTec6361_7432C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30789), SystemModel.JalmeTec4481_7845C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30630), SystemModel.JalmeTec6355_77A6C4C4CatalogItem.Name },
			{ new DaqDeviceIdentifier(1, 4243, 30667), SystemModel.JalmeTec6739_77CBC4C4CatalogItem.Name },
		};
	}
}
