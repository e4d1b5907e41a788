namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Public constants used in the palette xml definition files.
    /// </summary>
    public static class PaletteConstants
    {
        /// <summary>
        /// The palette keyword used to show the FPGA Single Cycle Timed Loop.
        /// </summary>
        public const string FpgaInsideClockDrivenLoopPaletteKeyword = "SCL";

        /// <summary>
        /// The palette keyword used to show the FPGA Outside Single Cycle Timed Loop subpanel.
        /// </summary>
        public const string FpgaOutsideClockDrivenLoopPaletteKeyword = "NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc";

        /// <summary>
        /// The palette keyword used to show Fpga HLS VIs
        /// </summary>
        public const string FpgaHlsTargetBindingKeyword = "Hls";

        /// <summary>
        /// The palette keyword used to show Fpga Elements.
        /// </summary>
        public const string FpgaTargetBindingKeyword = "Fpga";

        /// <summary>
        /// The palette keyword used to show RealTime Elements.
        /// </summary>
        public const string RealTimeTargetKeyword = "RealTime";

        /// <summary>
        /// The palette keyword used to show Native Target Elements.
        /// </summary>
        public const string NativeTargetKeyword = "NativeTarget";

        /// <summary>
        /// The palette keyword used to show Vireo Elements.
        /// </summary>
        public const string VireoTargetKeyword = "VireoBrowserTarget";

        /// <summary>
        /// The palette keyword used to show Elements that use multiple dispatch.
        /// </summary>
        public const string OverloadsPaletteKeyword = "Overloads";
    }
}
