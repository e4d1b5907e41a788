using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
/// <summary>
/// Represents the symbols exported by the Vision Plugin
/// </summary>
[ExportSymbols(VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)]
public sealed class VisionSymbols : SymbolsExport
{
    /// <summary>
    /// All symbols below live in the schema namespace, so changing that constant renames every
    /// stored property and saved values no longer match.
    /// </summary>
    private static readonly XNamespace XmlNamespace = VisionSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName;

    /// <summary>
    /// The PCI bus number for this hardware item.
    /// </summary>
    public static readonly DynamicPropertySymbol<uint> PciBus =
        DynamicPropertySymbol.CreateBuilder<uint>("PciBus", XmlNamespace)
            .WithDefaultValue(0)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
            .ToSymbol();

    /// <summary>
    /// The PCI device number for this hardware item.
    /// </summary>
    public static readonly DynamicPropertySymbol<uint> PciDevice =
        DynamicPropertySymbol.CreateBuilder<uint>("PciDevice", XmlNamespace)
            .WithDefaultValue(0)
            .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
            .ToSymbol();

    /// <summary>
    /// The camera signal type.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> SignalType =
        DynamicPropertySymbol.CreateBuilder<string>("SignalType", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The amount of on-board memory on a PCIe board.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> OnBoardMemory =
        DynamicPropertySymbol.CreateBuilder<string>("OnBoardMemory", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The maximum PCIe lane width supported by a device.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> MaxPcieLaneWidth =
        DynamicPropertySymbol.CreateBuilder<string>("MaxPcieLaneWidth", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The current PCIe lane width of a device.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> CurrentPcieLaneWidth =
        DynamicPropertySymbol.CreateBuilder<string>("CurrentPcieLaneWidth", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The maximum PCIe link speed supported by a device.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> MaxPcieLinkSpeed =
        DynamicPropertySymbol.CreateBuilder<string>("MaxPcieLinkSpeed", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The current PCIe link speed of a device.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> CurrentPcieLinkSpeed =
        DynamicPropertySymbol.CreateBuilder<string>("CurrentPcieLinkSpeed", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

    /// <summary>
    /// The hostname of a device.
    /// </summary>
    public static readonly DynamicPropertySymbol<string> Hostname =
        DynamicPropertySymbol.CreateBuilder<string>("Hostname", XmlNamespace)
            .WithDefaultValue("")
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();
}
}
