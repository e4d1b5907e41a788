/*
 * Holds fixed string constants for showing VISA instruments in a catalog. There are six braced
 * GUID strings named as example identifiers and five pack URIs that point to nine-grid image
 * resources in the plugin assembly. Every member is a compile-time constant, so code that refers
 * to them builds their values in at compile time.
 */
namespace NationalInstruments.Visa.SystemDesign.SystemDiagram;

internal static class VisaCatalogDisplayInfo
{
    public const string ExampleIdVisa = "{48D1B111-5A19-4a5b-89E2-C25393D68E9A}";
    public const string ExampleIdGeneral = "{2ABA467E-36DA-4870-9E95-D18F87235687}";
    public const string ExampleIdGpib = "{A9F16FD6-A392-4231-A865-3A9B40C32D53}";
    public const string ExampleIdPxi = "{734CB71D-DF78-470A-BB07-1F572FD958BC}";
    public const string ExampleIdSerial = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}";
    public const string ExampleIdUsb = "{7FF2D06A-71B1-4459-803B-4A3188E6020D}";

    /// <summary>
    /// These pack URIs use the application authority written with commas, then the assembly short
    /// name and ;component/ before the resource path.
    /// </summary>
    public const string CategoryIcon = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstruments.xml";
    public const string SmallIcon = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml";
    public const string PaletteIcon = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml";
    public const string IconViewIcon = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml";
    /// <summary>
    /// Points to the same 40x40 resource as PaletteIcon, so the parts view and the palette share
    /// one image.
    /// </summary>
    public const string PartsViewIcon = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml";
}
