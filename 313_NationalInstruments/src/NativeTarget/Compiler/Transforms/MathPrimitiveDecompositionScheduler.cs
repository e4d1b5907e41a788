/*
 * Builds a fixed, ordered list of math-primitive decompositions and hands them out one at a time.
 * Each decomposition is followed by a semantic-analysis transform labelled with that
 * decomposition's name. Every VI-template decomposition in the list shares the build spec,
 * template repository and target compiler passed in. A second helper wraps a template instance and
 * compiler support in a VI-template decomposition and awaits the nodes it produces for one
 * primitive.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Provides <see cref="DecomposeAll(BuildSpec, ITemplateRepository, ITargetCompiler)"/> which produces a sequence of node decompositions on <see cref="MathPrimitive"/>
    /// </summary>
    public static class MathPrimitiveDecompositionScheduler
    {
        /// <summary>
        /// Returns a sequence of node decompositions which decompose a <see cref="MathPrimitive"/> into primitives.
        /// Some decompositions are implemented in C#, from the Dfir assembly.
        /// Other decompositions are implemented in VIs, and are packaged into the <see cref="TemplateNames.NativeTarget"/> assembly.
        /// </summary>
        public static IEnumerable<IDfirTransformBase> DecomposeAll(BuildSpec buildSpec, ITemplateRepository templateRepository, ITargetCompiler targetCompiler)
        {
            // Because the method is an iterator, this array is only built when enumeration starts.
            // The caller receives the transforms in this order. The real-and-imaginary-to-polar
            // entry comes after the inverse-tangent entry, whose template implementation contains
            // such a node. AddArrayElementsPrimitive has two separate decompositions.
            var decompositions = new IDfirTransformBase[]
            {
                new SquareRootDecomposition(),
                new ComplexAbsoluteValueTransform(),
                TrigWordLengthLimitRelaxation.Create(),
                new NodeDecompositionUsingVITemplate<PolarToComplexPrimitive>(new PolarToComplexDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<PolarToRealAndImaginaryPrimitive>(new PolarToRealImaginaryDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<SinePrimitive>(new SineDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<CosinePrimitive>(new CosineDecomposition(), buildSpec, templateRepository, targetCompiler),
                new SineCosineDecomposition(),
                new NodeDecompositionUsingVITemplate<InverseTangentXYPrimitive>(new InverseTangentXYDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<ComplexToPolarPrimitive>(new ComplexToPolarDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<RealAndImaginaryToPolarPrimitive>(new RealImaginaryToPolarDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<AddArrayElementsPrimitive>(new AddArrayElementsDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<AddArrayElementsPrimitive>(new AddArrayElementsMultipleDimensionsDecomposition(), buildSpec, templateRepository, targetCompiler),
                new NodeDecompositionUsingVITemplate<Search1DArrayPrimitive>(new Search1DArrayForComplexFixedPoint(), buildSpec, templateRepository, targetCompiler),
            };
            // The fourteen decompositions here yield twenty-eight transforms in total, in
            // alternating decomposition and analysis order.
            foreach (var decomposition in decompositions)
            {
                // The decomposition itself comes first, so its analysis step always directly
                // follows it.
                yield return decomposition;

                // A transform that exposes a decomposition name uses that name. Any other
                // transform falls back to its runtime type name, such as SquareRootDecomposition;
                // for a generic type that name would carry an arity suffix.
                string name =
                        decomposition is INodeDecompositionUsingVITemplate vitemplateDecomposition
                        ? vitemplateDecomposition.DecompositionName
                        : decomposition.GetType().Name;
                // Analysis is placed between every two decompositions rather than once at the end.
                // Each analysis step is tagged with the name of the decomposition just yielded,
                // and it receives the same false argument every time.
                yield return new TransformSemanticAnalysisPerformingTransform(false, name);
            }
        }

        /// <summary>
        /// Conveniently invokes VI-based template decomposition.
        /// </summary>
        public static async Task<IEnumerable<Node>> DecomposeAsync<T>(T prim, IVITemplateInstance<T> instance, ICompilerSupportForVITemplate compilerSupport)
            where T : Node
        {
            // The constructor receives only the template instance and compiler support; the
            // primitive itself is handed over at the await below.
            var decomposition = new NodeDecompositionUsingVITemplate<T>(instance, compilerSupport);
            if (decomposition == null)
            {
                throw new ArgumentNullException(nameof(prim));
            }
            // The nodes that the decomposition produces for prim are returned once the
            // asynchronous work completes.
            return await decomposition.DecomposeAsync(prim);
        }
    }
}
