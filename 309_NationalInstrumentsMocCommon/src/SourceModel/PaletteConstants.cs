/*
 * Keywords that palettes and target bindings match on. Because these are const strings, their
 * values are compiled into the code that uses them, so changing one means rebuilding that code.
 */
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Keywords used by palettes.
    /// </summary>
    public static class PaletteConstants
    {
        /// <summary>
        /// A short keyword, unlike the fully qualified value of the outside-loop keyword below.
        /// </summary>
        public const string FpgaInsideClockDrivenLoopPaletteKeyword = "SCL";

        public const string FpgaOutsideClockDrivenLoopPaletteKeyword = "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc";

        public const string FpgaHlsTargetBindingKeyword = "Hls";

        public const string FpgaTargetBindingKeyword = "Fpga";

        public const string RealTimeTargetKeyword = "RealTime";

        public const string NativeTargetKeyword = "NativeTarget";

        public const string VireoTargetKeyword = "VireoBrowserTarget";

        public const string OverloadsPaletteKeyword = "Overloads";
    }
}
