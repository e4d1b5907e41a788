using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    // Written new (declared in no part): the native compile handler runs it after the math decompositions. The native
    // target's form of 357's conversion inserter, as the web target's is: the nodes whose output type may be configured.

    /// <summary>
    /// Inserts conversion nodes after the configured (overridden) outputs of primitives and compound arithmetic nodes.
    /// </summary>
    public class NativeConfigurableDataTypeConversionInserterTransform : ConfigurableDataTypeConversionInserterTransform
    {
        /// <inheritdoc />
        protected override bool NodeNeedsConversionNodeForOverriddenTerminals(Node node)
        {
            return node is Primitive || node is CompoundArithmeticNode;
        }
    }
}
