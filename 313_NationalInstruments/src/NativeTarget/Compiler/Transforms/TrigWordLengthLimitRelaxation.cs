using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Relaxes the trigonometric word length limit of a graph before the native target's trigonometric
    /// decompositions run: their VI templates compute in internal types sized from the terminals, so the graph's
    /// settings let the trigonometric functions use words as long as the target allows
    /// (<see cref="FixedPointParameters.MaximumTrigFunctionWordLength"/> raised to
    /// <see cref="IFixedPointParameters.TargetMaximumWordLength"/>). No file of the tree says more of this step;
    /// this is its plainest working form.
    /// </summary>
    public sealed class TrigWordLengthLimitRelaxation : IDfirTransform
    {
        private TrigWordLengthLimitRelaxation()
        {
        }

        /// <summary>Creates the transform.</summary>
        public static IDfirTransformBase Create() => new TrigWordLengthLimitRelaxation();

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var current = ((Node)dfirRoot).GetFixedPointParameters() ?? FixedPointParameters.Defaults;
            var relaxed = new FixedPointParameters(current);
            if (relaxed.MaximumTrigFunctionWordLength < current.TargetMaximumWordLength)
            {
                relaxed.MaximumTrigFunctionWordLength = current.TargetMaximumWordLength;
                dfirRoot.SetFixedPointParameters(relaxed);
            }
        }
    }
}
