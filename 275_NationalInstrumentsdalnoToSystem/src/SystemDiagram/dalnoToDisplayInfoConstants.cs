/*
 * Holds display constants for the plugin: an example identifier string and WPF pack URIs that
 * point to palette image resources inside the plugin assembly.
 */
namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemDiagram
{
    internal static class dalnoToDisplayInfoConstants
    {
        public const string dalnoToExampleId = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}";

        /// <summary>
        /// The small and palette icons differ only in the size suffix of the image, 16x16 against
        /// 40x40.
        /// </summary>
        public const string dalnoToSmallIcon = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml";
        public const string dalnoToPaletteIcon = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml";

        /// <summary>
        /// The icon view, parts view and board icons each hold their own copy of the same 24x24
        /// path, so editing one leaves the others unchanged.
        /// </summary>
        public const string dalnoToIconViewIcon = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml";

        public const string dalnoToPartsViewIcon = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml";

        public const string dalnoToBoardIcon = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml";
    }
}
