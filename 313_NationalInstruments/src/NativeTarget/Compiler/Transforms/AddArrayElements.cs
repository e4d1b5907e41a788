/*
 * Two decompositions replace an add-array-elements primitive with a template VI implementation.
 * The base class handles 1-D input arrays, and a subclass handles arrays of higher rank, each with
 * its own template. Both accept the primitive only when the output terminal's type is overridden
 * or fixed-point data appears on either side. Otherwise IsDecomposable returns false.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    public class AddArrayElementsDecomposition : PrimitiveDecomposition<AddArrayElementsPrimitive>
    {
        public override QualifiedName VITemplateName
        {
            get { return TemplateHelper.GetNativeTargetTemplateVIName(@"node_template_AddArrayElements.gvi"); }
        }

        protected override bool IsDecomposable(AddArrayElementsPrimitive prim)
        {
            return prim.InputTerminal.DataType.GetRank() == 1 && ShouldDecompose(prim);
        }

        protected bool ShouldDecompose(AddArrayElementsPrimitive prim)
        {
            var inputTerm = prim.InputTerminal;
            var outputTerm = prim.OutputTerminal;

            var inputType = inputTerm.DataType.GetElementTypeUsingEphemeral();
            var outputType = outputTerm.DataType;
            // The input is tested by its element type, so a 1-D array of fixed-point values
            // qualifies. The output is tested as a whole type.
            return outputTerm.IsOverridden() || outputType.IsAnyFixedPoint() || inputType.IsAnyFixedPoint();
        }

        protected override bool IsValidSignature(AddArrayElementsPrimitive prim, ICompilerSupportForVITemplate compilerSupport)
        {
            // Every signature is accepted, so the choice rests entirely on IsDecomposable.
            return true;
        }

        public override DfirRoot UpdateImplementation(AddArrayElementsPrimitive prim, DfirRoot implementation)
        {
            // The helper edits the template implementation for this primitive in place, and the
            // same root object is returned.
            ArrayElementsOperationDecompositionHelper.UpdateAddElementsImplementation(prim, implementation);
            return implementation;
        }
    }

    public class AddArrayElementsMultipleDimensionsDecomposition : AddArrayElementsDecomposition
    {
        public override QualifiedName VITemplateName
        {
            get { return TemplateHelper.GetNativeTargetTemplateVIName(@"node_template_AddArrayElements_ND.gvi"); }
        }

        protected override bool IsDecomposable(AddArrayElementsPrimitive prim)
        {
            // Rank 2 or more comes here. Since the base class takes rank 1 only, an array rank
            // never matches both decompositions.
            return prim.InputTerminal.DataType.GetRank() > 1 && ShouldDecompose(prim);
        }
    }
}
