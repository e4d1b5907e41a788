/*
 * Decomposes a Search 1D Array primitive into a VI template when the array's elements are complex
 * fixed-point. IsDecomposable selects that element type, and the signature check requires every
 * argument input to be wired. The type and configuration checks accept any node, and
 * UpdateImplementation returns the imported template unchanged.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using NationalInstruments.Compiler;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces Search1DArray which uses ComplexFXP data.
    /// </summary>
    public class Search1DArrayForComplexFixedPoint : FixedPointPrimitiveDecomposition<Search1DArrayPrimitive>
    {
        /// <inheritdoc />
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Search_1D_Array_of_CFXP.gvi");

        /// <inheritdoc />
        protected override bool IsDecomposable(Search1DArrayPrimitive prim)
        {
            // The test applies to the array's element type, read through the ephemeral type
            // helper, and not to the array type itself.
            return prim.ArrayInTerminal.DataType.GetElementTypeUsingEphemeral().IsAnyComplexFixedPoint();
        }

        /// <inheritdoc />
        protected override bool IsValidSignature(Search1DArrayPrimitive prim, ICompilerSupportForVITemplate compilerSupport)
        {
            var inputParameters = prim.InputTerminals.Where(t => t.Usage == TerminalUsage.Argument);
            // An unwired argument input rejects the node. A primitive with no argument inputs
            // would pass, since All over an empty sequence is true.
            return inputParameters.All(Terminal.IsConnectedPredicate);
        }

        /// <inheritdoc />
        protected override bool IsValidType(Search1DArrayPrimitive prim)
        {
            return true;
        }

        /// <inheritdoc />
        protected override bool IsValidConfiguration(Search1DArrayPrimitive prim)
        {
            return true;
        }

        /// <inheritdoc />
        public override DfirRoot UpdateImplementation(Search1DArrayPrimitive prim, DfirRoot implementation)
        {
            // No terminal overrides are applied, so the template's own types stand after import.
            return implementation;
        }
    }
}
