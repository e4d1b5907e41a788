using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Adds numeric profiling to the implementations of primitives.
    /// </summary>
    [Export(typeof(INumericProfiler))]
    public class VINumericProfiler : INumericProfiler
    {
        /// <summary>
        /// Profiles the accumulator of an add array elements implementation.
        /// </summary>
        /// <param name="prim">The primitive being implemented.</param>
        /// <param name="implementation">The implementation of the primitive.</param>
        public void UpdateImplementation(AddArrayElementsPrimitive prim, DfirRoot implementation)
        {
            // Primitives not marked for profiling leave the implementation untouched.
            if (IncludedInNumericProfiling(prim))
            {
                // A null data set means profiling has not been set up for this root, so nothing is
                // added.
                INumericProfileDataSet dataSet = NumericProfilingTransform.RetrieveDataSetForProfiling(prim.DfirRoot);
                if (dataSet != null)
                {
                    // The entry keeps the sum terminal's node id but is named "accumulator", so it
                    // is a separate entry from the sum terminal itself.
                    TerminalInformation accumulatorInformation = TerminalInformationHelpers
                        .ConstructTerminalInformation(prim.SumTerminal)
                        .DuplicateWithNewTerminalName("accumulator");
                    // Assumes the implementation holds at least one CompoundArithmeticNode. First
                    // throws if there is none, and only the first such node is profiled.
                    Terminal resultTerminal = implementation.BlockDiagram.GetAllNodes()
                        .OfType<CompoundArithmeticNode>()
                        .First()
                        .ResultTerminal;
                    // The desired type is applied before profiling so the transform sees a
                    // concrete type.
                    resultTerminal.DataType = resultTerminal.GetDesiredType();
                    NumericProfilingTransform.RunOn(resultTerminal, accumulatorInformation, dataSet, (ValuesForConstant)null, (OnSourceTerminalReplacedHandler)null);
                }
            }
        }

        /// <summary>
        /// Determines whether the given primitive takes part in numeric profiling.
        /// </summary>
        /// <param name="prim">The primitive to check.</param>
        /// <returns>true if the primitive is profiled.</returns>
        public bool IncludedInNumericProfiling(Primitive prim)
        {
            return ExtensionsForNumericProfiling.ValueOrDefaultFor<bool>(
                ExtensionsForNumericProfiling.GetIncludeInNumericProfilingAttribute(prim.DfirRoot),
                prim);
        }
    }
}
