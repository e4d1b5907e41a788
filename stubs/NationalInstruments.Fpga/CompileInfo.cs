// Stand-in for the FPGA module's compile-info base, compile modes and compiler kinds (the module is absent). Only what the
// multirate diagram's compile info names: the base class it derives from, the modes it chooses between, the shared switch
// that forces cycle-accurate semantics, and which target compilers are FPGA compilers (by the target kinds the tree names).
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.Fpga.Dfir
{
    /// <summary>
    /// Base of the compile settings and analysis results that a compile stores as an attribute on a DFIR root.
    /// </summary>
    public class CompileInfoBase
    {
    }

    /// <summary>
    /// How a diagram is compiled: cycle accurate (desktop), or with FPGA or behavioral semantics.
    /// </summary>
    public enum CompileMode
    {
        CycleAccurate,
        AutomaticFpga,
        BehavioralFpga,
        Behavioral,
        BehavioralSimulation
    }
}

namespace NationalInstruments.Restricted.Fpga.Compiler
{
    /// <summary>
    /// A shared switch that forces cycle-accurate semantics on the compiles that read it.
    /// </summary>
    public interface IForceCycleAccurateSemantics
    {
        bool ForceCycleAccurateSemantics { get; set; }
    }

    /// <summary>
    /// Which target compilers are FPGA compilers.
    /// </summary>
    public static class FpgaCompilerKinds
    {
        /// <summary>FPGA hardware target kind.</summary>
        public const string FpgaHardwareTargetKind = "NationalInstruments.Target.FPGAHardware";

        /// <summary>FPGA simulation target kind.</summary>
        public const string FpgaSimulationTargetKind = "NationalInstruments.Target.FPGASimulation";

        /// <summary>
        /// Whether <paramref name="targetCompiler"/> compiles for an FPGA target (hardware or simulation).
        /// </summary>
        public static bool IsFpgaCompiler(TargetCompiler targetCompiler)
        {
            return targetCompiler != null
                && (targetCompiler.TargetKind == FpgaHardwareTargetKind || targetCompiler.TargetKind == FpgaSimulationTargetKind);
        }
    }
}
