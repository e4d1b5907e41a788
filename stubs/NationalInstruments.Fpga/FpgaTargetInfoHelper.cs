// Stand-in: the FPGA module, which the tree lacks, tells which targets are FPGA targets (and which the desktop one is, beside
// them). Its code is not rebuilt here: the call stops at this boundary with the module's absence.
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Fpga.Compiler
{
    /// <summary>
    /// Facts of the FPGA module about a target.
    /// </summary>
    public static class FpgaTargetInfoHelper
    {
        /// <summary>
        /// Whether <paramref name="targetScope"/> is the desktop target: the FPGA module tells, and it is absent.
        /// </summary>
        public static bool IsDesktopTarget(ITargetScopeService targetScope)
        {
            throw new NotSupportedException("Target kinds are told by the FPGA module, which is not installed.");
        }

        /// <summary>
        /// Whether <paramref name="targetScope"/> is an FPGA target: the FPGA module tells, and it is absent.
        /// </summary>
        public static bool IsFpgaTarget(ITargetScopeService targetScope)
        {
            throw new NotSupportedException("Target kinds are told by the FPGA module, which is not installed.");
        }

        /// <summary>
        /// Whether the target of <paramref name="scopeEnvoy"/> is the desktop target: the FPGA module tells, and it is absent.
        /// </summary>
        public static bool IsDesktopTarget(Envoy scopeEnvoy)
        {
            throw new NotSupportedException("Target kinds are told by the FPGA module, which is not installed.");
        }

        /// <summary>
        /// Whether the target of <paramref name="scopeEnvoy"/> is an FPGA simulation target: the FPGA module tells, and it is absent.
        /// </summary>
        public static bool IsFpgaSimulationTarget(Envoy scopeEnvoy)
        {
            throw new NotSupportedException("Target kinds are told by the FPGA module, which is not installed.");
        }

        /// <summary>
        /// Whether the target of <paramref name="scopeEnvoy"/> is an FPGA hardware target: the FPGA module tells, and it is absent.
        /// </summary>
        public static bool IsFpgaHardwareTarget(Envoy scopeEnvoy)
        {
            throw new NotSupportedException("Target kinds are told by the FPGA module, which is not installed.");
        }
    }
}
