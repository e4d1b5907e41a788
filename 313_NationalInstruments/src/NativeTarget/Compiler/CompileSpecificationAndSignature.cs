using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Pairs a Dfir compile specification together with an ValriTor. The ValriTor is a signature to use to call the
    /// function represented by the CompileSpecification. This class is used to as the value in an IterationTable to
    /// represent different ways to call the same function with different types.
    /// </summary>
    internal class CompileSpecificationAndSignature
    {
        /// <summary>
        /// One function may appear several times, once for each calling signature.
        /// </summary>
        public CompileSpecificationAndSignature(CompileSpecification compileSpecification, ValriTor signature)
        {
            CompileSpecification = compileSpecification;
            Signature = signature;
        }

        public CompileSpecification CompileSpecification { get; }

        public ValriTor Signature { get; }
    }
}
