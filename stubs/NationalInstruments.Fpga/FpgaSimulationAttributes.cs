// Stand-in for the FPGA module's simulation attributes that the multirate diagram's behavioral simulation (238) sets on a
// DFIR root: whether the FPGA compiler adds its own behavioral-simulation transforms. The module, which reads it, is absent:
// the stand-in keeps the value with the root.
using System.Runtime.CompilerServices;
using NationalInstruments.Dfir;

namespace NationalInstruments.Fpga.Compiler.Simulation
{
    /// <summary>
    /// The FPGA simulation attributes of a DFIR root.
    /// </summary>
    public static class FpgaSimulationAttributes
    {
        private static readonly ConditionalWeakTable<DfirRoot, object> _includeFpgaBehavioralSimulationTransforms = new ConditionalWeakTable<DfirRoot, object>();

        /// <summary>
        /// Sets whether the FPGA compiler adds its behavioral-simulation transforms for <paramref name="dfirRoot"/>.
        /// </summary>
        public static void SetIncludeFpgaBehavioralSimulationTransformsAttribute(DfirRoot dfirRoot, bool include)
        {
            _includeFpgaBehavioralSimulationTransforms.Remove(dfirRoot);
            _includeFpgaBehavioralSimulationTransforms.Add(dfirRoot, include);
        }
    }
}
