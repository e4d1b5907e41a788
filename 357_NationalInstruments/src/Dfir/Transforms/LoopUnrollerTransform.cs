using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// An <see cref="IDfirTransform"/> that decides with unrolling strategy to use, while
    /// constructing the type of loop unroll to apply based on heuristics.
    /// </summary>
    public class LoopUnrollerTransform : IDfirTransform
    {
        private readonly LoopUnrollerTransformSettings _settings;

        /// <summary>
        /// Initializes a new instance of <see cref="LoopUnrollerTransform"/>.
        /// </summary>
        /// <param name="settings">The settings to be used by the loop unroller.</param>
        /// <remarks>
        /// Constructor requires a <paramref name="settings"/> argument as this transform
        /// cannot be compiled when specified in an otptimization sequence.
        /// </remarks>
        public LoopUnrollerTransform(LoopUnrollerTransformSettings settings)
        {
            _settings = settings;
        }

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            // Unrolling always uses the plain strategy. The settings give only the weight
            // thresholds, the unroll factors and the strategy for loops with a constant iteration
            // count.
            LoopUnroller loopUnroller = new(
                                            UnrollingStrategy.PlainUnroll,
                                            new NodeWeightVisitor(),
                                            new LoopUnrollableVisitor(),
                                            _settings.ConstantIterationLoopsStrategy,
                                            _settings.ThresholdWeight,
                                            _settings.MaxUnrollFactor,
                                            _settings.ThresholdWeightConstantIterationLoop,
                                            _settings.MaxUnrollFactorConstantIterationLoop);

            loopUnroller.InternalTransform(dfirRoot);
        }
    }
}
