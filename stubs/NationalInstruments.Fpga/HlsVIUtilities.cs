// Stand-in for the FPGA module's high-level-synthesis helpers: the FPGA target's semantic-analysis facts are the absent
// module's, so asking for them stops at this boundary (D14).
using System;
using NationalInstruments.Composition;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.Fpga.Compiler.Hls
{
    /// <summary>
    /// High-level-synthesis helpers of the FPGA module.
    /// </summary>
    public static class HlsVIUtilities
    {
        /// <summary>
        /// The semantic-analysis facts of the FPGA target: the FPGA module tells, and it is absent.
        /// </summary>
        public static ISemanticAnalysisTargetInfo CreateSemanticAnalysisTargetInfo(ICompositionHost host)
        {
            throw new NotSupportedException("FPGA target facts are provided by the FPGA module, which is not installed.");
        }
    }
}
