/*
 * Exports a catalog item for a DAQ accessory kind and gives it minimal discovery settings through
 * the catalog builder. The class attributes supply export, hardware identifier, two license
 * identifiers, self-detection and an accessory description string. Name is the item's namespaced
 * name. Build creates the root through the accessory helper, unlike the module entries, and sets
 * only the reset, self-test and self-calibration values; it sets no channels, front panels or
 * connectors.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{ 
    #region NIRM4339A_77C9 CatalogItem

    /// <summary>Exports NIRM4339A_77C9 as catalog item</summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIRM4339A_77C9CatalogItem))]
    [WithHardwareIdentifierMetadata(13, 4243, 30665)]
    [PartMetadata("LicenseIdentifier", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" )]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" )]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfDetected)]
    [WithAccessoryMetadata("PXIe SC 8-chan universal bridge")]public class NIRM4339A_77C9CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>The exported name of NIRM4339A_77C9</summary>
        public static readonly XName Name = XName.Get("NIRM4339A_77C9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>This function is used to build the NIRM4339A_77C9 catalog item</summary>
        public void Build(ICatalogItemBuilder builder)
        {
           // The helper is used once inline, and the returned root is typed as IProcess; the last
           // argument matches the local part of Name.
           IProcess root = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>().CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIRM4339A_77C9");
           // Both modes are set to None and cast to int, so the stored values are integers.
           builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);
           builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
           // Self-calibration is stored as false, like the module entries.
           builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
       }
    } 
    #endregion
}
