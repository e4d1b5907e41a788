using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SM = NationalInstruments.SystemManagement;

// Add SystemModel at the namespace to make it shorter for the file of catalogitem
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This class exports the NICB37FHVD_7286 to be displayed in system designer catalog
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NICB37FHVD_7286CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 29318)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotInstallable)]
    [WithAccessoryMetadata(new string[] { "37-Pin TB" })]
    public class NICB37FHVD_7286CatalogItem : ICatalogItemExport<DAQAccessoryKind>, ICatalogItemExport
    {
        /// <summary> The model definition </summary>
        public static readonly XName Name = XName.Get("NICB37FHVD_7286", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// This method builds device contents property values needed for device
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory gets the accessory helper, not the device helper the USB devices use.
            // It creates a root of DAQAccessoryKind and has no channels, connectors or slots of
            // its own.
            IHardwareHighLevelHelper helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            
            // The root is cast to IProcess because every later SetValue call targets it. The last
            // argument must match the local name of Name.
            IProcess task = (IProcess)helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB37FHVD_7286");
            
            // Setting Models.
            builder.SetValue(task, SM.DiscoverySymbols.SupportedResetModes, 0);
            // Zero here and in the reset modes above marks the accessory as having no reset or
            // self-test. Self-calibration is off for the same reason.
            builder.SetValue(task, SM.DiscoverySymbols.SupportedSelfTestModes, 0);
            // The accessory sets no soft front panels, channel lists or power-up states, so only
            // these three discovery values describe it.
            builder.SetValue(task, SM.DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
