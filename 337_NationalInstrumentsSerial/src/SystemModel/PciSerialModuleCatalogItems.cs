using NationalInstruments.Serial.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// Defines the catalog item for the PCI-8430/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8430Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8430/2 (RS-232) Interface", 1, 4243, 28891)]
    public class Pci8430Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8430Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8430Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name. The helper uses it as the catalog item name of the
        /// created module.
        /// </summary>
        private const string DeviceLocalName = "Pci8430Port2";
        /// <summary>
        /// Number of ports the helper adds, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28891 must equal the last value in the hardware identifier attribute above. The
            // helper builds HardwareIdentifier(1, 4243, 28891) from it, so change both together.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28891, LocalizedStrings.Pci8430Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8430/4 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8430Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8430/4 (RS-232) Interface", 1, 4243, 28895)]
    public class Pci8430Port4ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8430Port4ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8430Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Must stay equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8430Port4";
        /// <summary>
        /// The helper adds four ports, with slot numbers 1 to 4.
        /// </summary>
        private const int DevicePortCount = 4;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28895 repeats the attribute's last identifier value. Change both together.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28895, LocalizedStrings.Pci8430Port4, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8430/8 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8430Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8430/8 (RS-232) Interface", 1, 4243, 28900)]
    public class Pci8430Port8ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8430Port8ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8430Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Same string as the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8430Port8";
        /// <summary>
        /// Eight ports, with slot numbers 1 to 8.
        /// </summary>
        private const int DevicePortCount = 8;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28900 must match the last identifier value in the attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28900, LocalizedStrings.Pci8430Port8, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8430/16 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8430Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8430/16 (RS-232) Interface", 1, 4243, 28903)]
    public class Pci8430Port16ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8430Port16ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8430Port16", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Same string as the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8430Port16";
        /// <summary>
        /// Sixteen ports, with slot numbers 1 to 16.
        /// </summary>
        private const int DevicePortCount = 16;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28903 must match the attribute. The value is not a fixed step from the smaller
            // boards, so copy it from the attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28903, LocalizedStrings.Pci8430Port16, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8431/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8431Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8431/2 (RS-485) Interface", 1, 4243, 28892)]
    public class Pci8431Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8431Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8431Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8431Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28892 sits between the RS-232 values (28891, 28895), so take it from the attribute
            // and not from a neighbouring class.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28892, LocalizedStrings.Pci8431Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8431/4 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8431Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8431/4 (RS-485) Interface", 1, 4243, 28896)]
    public class Pci8431Port4ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8431Port4ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8431Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8431Port4";
        /// <summary>
        /// Four ports, with slot numbers 1 to 4.
        /// </summary>
        private const int DevicePortCount = 4;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28896 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28896, LocalizedStrings.Pci8431Port4, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8431/8 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8431Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8431/8 (RS-485) Interface", 1, 4243, 28901)]
    public class Pci8431Port8ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8431Port8ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8431Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8431Port8";
        /// <summary>
        /// Eight ports, with slot numbers 1 to 8.
        /// </summary>
        private const int DevicePortCount = 8;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28901 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28901, LocalizedStrings.Pci8431Port8, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8432/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8432Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8432/2 (Isolated RS-232) Interface", 1, 4243, 28906)]
    public class Pci8432Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8432Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8432Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8432Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28906 must match the attribute. The isolated boards use a separate range of values.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28906, LocalizedStrings.Pci8432Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8432/4 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8432Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8432/4 (Isolated RS-232) Interface", 1, 4243, 28910)]
    public class Pci8432Port4ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8432Port4ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8432Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8432Port4";
        /// <summary>
        /// Four ports, with slot numbers 1 to 4.
        /// </summary>
        private const int DevicePortCount = 4;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28910 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28910, LocalizedStrings.Pci8432Port4, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8433/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8433Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8433/2 (Isolated RS-485) Interface", 1, 4243, 28907)]
    public class Pci8433Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8433Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8433Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8433Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28907 must match the attribute. It follows the PCI-8432/2 value rather than the
            // other 8433 board.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28907, LocalizedStrings.Pci8433Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCI-8433/4 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pci8433Port4ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCI-8433/4 (Isolated RS-485) Interface", 1, 4243, 28911)]
    public class Pci8433Port4ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pci8433Port4ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pci8433Port4", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pci8433Port4";
        /// <summary>
        /// Four ports, with slot numbers 1 to 4.
        /// </summary>
        private const int DevicePortCount = 4;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 28911 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 28911, LocalizedStrings.Pci8433Port4, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8430/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8430Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8430/2 (RS-232) Interface", 1, 4243, 29973)]
    public class Pcie8430Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8430Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8430Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// The PCIe boards use the same PCI module kind and helper; only the names and values
        /// differ.
        /// </summary>
        private const string DeviceLocalName = "Pcie8430Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29973 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29973, LocalizedStrings.Pcie8430Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8430/8 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8430Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8430/8 (RS-232) Interface", 1, 4243, 29711)]
    public class Pcie8430Port8ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8430Port8ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8430Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8430Port8";
        /// <summary>
        /// Eight ports, with slot numbers 1 to 8.
        /// </summary>
        private const int DevicePortCount = 8;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29711 is higher than the 16-port value below, so these values cannot be derived from
            // the port count.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29711, LocalizedStrings.Pcie8430Port8, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8430/16 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8430Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8430/16 (RS-232) Interface", 1, 4243, 29710)]
    public class Pcie8430Port16ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8430Port16ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8430Port16", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8430Port16";
        /// <summary>
        /// Sixteen ports, with slot numbers 1 to 16.
        /// </summary>
        private const int DevicePortCount = 16;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29710 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29710, LocalizedStrings.Pcie8430Port16, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8431/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8431Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8431/2 (RS-485) Interface", 1, 4243, 29975)]
    public class Pcie8431Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8431Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8431Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8431Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29975 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29975, LocalizedStrings.Pcie8431Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8431/8 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8431Port8ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8431/8 (RS-485) Interface", 1, 4243, 29713)]
    public class Pcie8431Port8ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8431Port8ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8431Port8", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8431Port8";
        /// <summary>
        /// Eight ports, with slot numbers 1 to 8.
        /// </summary>
        private const int DevicePortCount = 8;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29713 is again higher than the 16-port value, so copy it from the attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29713, LocalizedStrings.Pcie8431Port8, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8431/16 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8431Port16ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8431/16 (RS-485) Interface", 1, 4243, 29712)]
    public class Pcie8431Port16ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8431Port16ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8431Port16", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8431Port16";
        /// <summary>
        /// Sixteen ports, with slot numbers 1 to 16.
        /// </summary>
        private const int DevicePortCount = 16;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29712 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29712, LocalizedStrings.Pcie8431Port16, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8432/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8432Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8432/2 (Isolated RS-232) Interface", 1, 4243, 29913)]
    public class Pcie8432Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8432Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8432Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8432Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29913 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29913, LocalizedStrings.Pcie8432Port2, DevicePortCount);
        }
    }

    /// <summary>
    /// Defines the catalog item for the PCIe-8433/2 module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pcie8433Port2ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "PCIe-8433/2 (Isolated RS-485) Interface", 1, 4243, 29914)]
    public class Pcie8433Port2ModuleCatalogItem : ICatalogItemExport<PciSerialModuleKind>
    {
        /// <summary>
        /// The name of the <see cref="Pcie8433Port2ModuleCatalogItem"/> catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Pcie8433Port2", "http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <summary>
        /// Kept equal to the local part of Name.
        /// </summary>
        private const string DeviceLocalName = "Pcie8433Port2";
        /// <summary>
        /// Two ports, with slot numbers 1 and 2.
        /// </summary>
        private const int DevicePortCount = 2;

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // 29914 must match the last value in the hardware identifier attribute.
            SerialPciModuleBuilderHelper.Build(builder, DeviceLocalName, 29914, LocalizedStrings.Pcie8433Port2, DevicePortCount);
        }
    }
}
