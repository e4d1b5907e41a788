using NationalInstruments.Compiler;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This class contains settings that are required to perform loop unrolling transform.
    /// </summary>
    public class LoopUnrollerTransformSettings
    {
        #region Private fields

        /// <summary>
        /// Weight and unroll limits for loops whose count is not constant: a threshold of 100 and
        /// at most 4 copies of the body.
        /// </summary>
        private readonly int _thresholdWeight = 100;
        private readonly int _maxUnrollFactor = 4;
        /// <summary>
        /// Constant-count loops use a lower weight threshold of 50 but allow up to 8 copies.
        /// </summary>
        private readonly int _thresholdWeightConstantIterationLoop = 50;
        private readonly int _maxUnrollFactorConstantIterationLoop = 8;
        /// <summary>
        /// Fixed at construction; nothing in this class changes any of these values.
        /// </summary>
        private readonly LoopConstantIterationLoopsStrategy _constantIterationLoopsStrategy =
            LoopConstantIterationLoopsStrategy.PartiallyUnrollAll;

        #endregion Private fields

        #region Public properties

        /// <summary>Gets the weight threshold.</summary>
        /// <value>The weight threshold.</value>
        public int ThresholdWeight => _thresholdWeight;

        /// <summary>
        /// Gets the maximum unrolling factor used for loop unrolling
        /// </summary>
        /// <value>The maximum unroll factor.</value>
        public int MaxUnrollFactor => _maxUnrollFactor;

        /// <summary>Gets the weight threshold constant iteration loop.</summary>
        /// <value>The weight threshold for the constant iteration loop.</value>
        public int ThresholdWeightConstantIterationLoop => _thresholdWeightConstantIterationLoop;

        /// <summary>
        /// Gets the maximum unrolling factor used for loop unrolling for constant iteration loop
        /// </summary>
        /// <value>The maximum unroll factor for the constant iteration loop.</value>
        public int MaxUnrollFactorConstantIterationLoop => _maxUnrollFactorConstantIterationLoop;

        /// <summary>
        /// Gets the loop unrolling strategy chosen by the user
        /// </summary>
        public LoopConstantIterationLoopsStrategy ConstantIterationLoopsStrategy => _constantIterationLoopsStrategy;
        #endregion Public properties
    }
}
