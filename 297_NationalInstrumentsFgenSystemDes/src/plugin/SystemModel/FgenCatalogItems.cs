using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// The PXI model hardware for a waveform generator.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5402CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5402", 1, 0x1093, 0x7197)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5402CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5402", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Every item in this file builds its root from FgenPxiModuleDAQmxKind. Each one
            // therefore picks up both packages registered for that kind: NI-FGEN 18.5 and the
            // DAQmx runtime 18.1.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The last argument is the same text as the local part of Name above. A new or renamed
            // model would need both changed together.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5402");

            // Abilities are stored as the int value of each enum, not as the enum type, so readers
            // of these symbols see integers.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is declared here. A model that never sets this value does not
            // declare it.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The second argument is written in the LINQ to XML {namespace}local form. It names
            // the hybrid connector that matches the PxiHybridConnectorCatalogItem given in
            // WithModuleMetadata.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }

    /// <summary>
    /// The PXI model hardware for a waveform generator.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5404CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5404", 1, 0x1093, 0x1E50)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5404CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5404", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same steps as NIPXI5402, differing only in the model name and the abilities set
            // below.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5404");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            // Only reset and self-test are declared for this model. Unlike the other items in this
            // file, SupportsSelfCalibration is not set.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
         
            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }

    /// <summary>
    /// The PXI model hardware for a waveform generator.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5406CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5406", 1, 0x1093, 0x71E2)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5406CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5406", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same steps as NIPXI5402: DAQmx kind, reset, self-test and self-calibration.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5406");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));

        }
        #endregion
    }

    /// <summary>
    /// The PXI model hardware for a waveform generator.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5412CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5412", 1, 0x1093, 0x7167)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5412CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5412", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same steps as NIPXI5402, with only the model name changed.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5412");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }

    /// <summary>
    /// This catalog item tells the System Design App that this model can turn into a 
    /// hardware instance.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5421CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5421", 1, 0x1093, 0x700B)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5421CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5421", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {            
            // Same steps as NIPXI5402, with only the model name changed.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5421");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }

    /// <summary>
    /// This catalog item tells the System Design App that this model can turn into a 
    /// hardware instance.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5422CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5422", 1, 0x1093, 0x710F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5422CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5422", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same steps as NIPXI5402, with only the model name changed.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5422");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }

    /// <summary>
    /// This catalog item tells the System Design App that this model can turn into a 
    /// hardware instance.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI5441CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5441", 1, 0x1093, 0x7111)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5441CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
    {
        #region ISystemModelCatalogItemExport implementation
        /// <summary>
        /// Symbolic name of the hardware model
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI5441", OwningCatalog.Namespace);

        /// <summary>
        /// Create the hardware model for the waveform generator from scratch.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Same steps as NIPXI5402, with only the model name changed.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The model name passed here equals the local part of Name.
            var module = moduleHelper.CreateRoot(FgenPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Waveform_Generator, "NIPXI5441");

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)(SupportedDeviceResetModes.ReinitializeHardware));
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector matches the one declared in WithModuleMetadata for this item.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PxiHybridConnector", ("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
        #endregion
    }
}
