using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Enumerates the possible layers of compilation, used to define what applies to the different targets
    /// </summary>
    [Flags]
    public enum DefinedLayers
    {
        /// <summary>
        /// No layer
        /// </summary>
        None = 0x0,

        /// <summary>
        /// The common standard layer supported by almost, but not all, targets.
        /// </summary>
        Standard = 2,

        /// <summary>
        /// Layer that is only supported on the FPGA Target
        /// </summary>
        FPGA = 4,

        /// <summary>
        /// Layer of code that may only be appropriate for the compile web service.
        /// </summary>
        Compiler = 8,
        
        /// <summary>
        /// Layer that is used to select the MKL library implementation instead of the IPPS one.
        /// </summary>
        DSPD = 16,

        /// <summary>
        /// Layer that indicates support for the Algorithmic Target extensions for LabVIEW
        /// </summary>
        Algorithmic = 32,

        /// <summary>
        /// Layer that indicates support for the SCTL target (Future)
        /// </summary>
        SCTL = 64,

        /// <summary>
        /// Layer that indicates support running System Diagrams.
        /// </summary>
        SystemDiagram = 128,

        /// <summary>
        /// Layer that indicates support running System Diagrams for FPGA.
        /// </summary>
        SystemDiagramForFPGA = 256,

        /// <summary>
        /// Undefined last value to use for modulo calculations.
        /// </summary>
        UnusedLast = 512,

		/// <summary>
		/// Layer that is only supported on RT LabVIEW. Code marked to this Dfir Layer will not be called in FPGA Code
		/// </summary>
		Desktop = 1,
        // Named by 238's multirate diagram's DFIR nodes (next free bits, numbers not in the tree)
        DataFlow = 0x400,
        DataValueReference = 0x800,
        Diagram = 0x1000,
        FrontPanelBinding = 0x2000,
        PFirmware = 0x4000,
        // Named by 303's memory node DFIR (next free bit, number not in the tree)
        GraphicalProgram = 0x8000,
        // Named by 263's linear-algebra DFIR nodes (next free bits, numbers not in the tree; 0x8000 is 303's)
        DspAnalysis = 0x10000,
        UserOne = 0x20000,
        BehavioralSimulation = 0x40000,
        FrameBased = 0x80000,
        // Every layer above (238's counter and IP nodes support them all).
        All = Desktop | Standard | FPGA | Compiler | DSPD | Algorithmic | SCTL | SystemDiagram | SystemDiagramForFPGA | DataFlow | DataValueReference | Diagram | FrontPanelBinding | PFirmware | GraphicalProgram,
    }
}
