using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Dfir.Transforms
{
   /// <summary>
   /// Decomposes <see cref="PropertyNode"/>s if the specificed <see cref="IPropertyNodeDecomposition"/>s in
   /// <see cref="PropertyNodeDecompositions"/> support the node's <see cref="ValriTor"/>.
   /// </summary>
   public sealed class PropertyNodeDecompositionStep : IDecompositionStep
   {
      private readonly ISemanticAnalysisTargetInfo _targetInfo;

      /// <summary>
      /// Creates an instance of a <see cref="PropertyNodeDecompositionStep"/>
      /// </summary>
      /// <param name="decomposers">A collection of available <see cref="IPropertyNodeDecomposition"/></param>
      /// <param name="targetInfo"> Target information associated with this VI's Clump. </param>
      public PropertyNodeDecompositionStep(
         IEnumerable<IPropertyNodeDecomposition> decomposers,
         ISemanticAnalysisTargetInfo targetInfo)
      {
         Verifier.VerifyArgumentIsNotNull(decomposers, nameof(decomposers));
         PropertyNodeDecompositions = decomposers;
         _targetInfo = targetInfo;
      }
      
      /// <summary>
      /// Creates an instance of a <see cref="PropertyNodeDecompositionStep"/>
      /// </summary>
      /// <param name="decomposer">Modular VI decompose step</param>
      /// <param name="targetInfo"> Target information associated with this VI's Clump. </param>
      public PropertyNodeDecompositionStep(
         IPropertyNodeDecomposition decomposer,
         ISemanticAnalysisTargetInfo targetInfo)
         : this(decomposer.ToReadOnlyList(), targetInfo)
      {
      }

      /// <summary>
      /// A collection of <see cref="IPropertyNodeDecomposition"/>s to use when replacing <see cref="PropertyNode"/>s.
      /// </summary>
      public IEnumerable<IPropertyNodeDecomposition> PropertyNodeDecompositions { get; private set; }

      /// <remarks>
      /// Finds the first <see cref="IPropertyNodeDecomposition"/> that supports decomposing the <see cref="NationalInstruments.DataTypes.ValriTor"/>
      /// for the given <see cref="PropertyNode"/>. If found, decompose it and build it inline.
      /// </remarks>
      public async Task<DecompositionTransformResult> DecomposeAsync(
        CompoundDecomposition caller,
        Node node,
        CompileCancellationToken cancellationToken)
      {
         // This step acts only after semantic analysis; every other stage leaves the node
         // untouched.
         if (caller.CurrentStage != DecomposeStrategy.AfterSemanticAnalysis)
         {
            return DecompositionTransformResult.DidNotDecompose;
         }

         // Replace this node with another one if we have a decomposer for its type
         if (node is PropertyNode originalPropertyNode)
         {
            // Every decomposer that accepts the instance type and whose requested stage has been
            // reached is passed on, not only the first.
            var applicableDecompositions = PropertyNodeDecompositions
               .Where(d => d.CanDecomposeInstanceDataType(originalPropertyNode.InstanceDataType))
               .Where(d => ShouldDecomposeInCurrentStage(d, originalPropertyNode, caller.CurrentStage))
               .ToList();

            if (applicableDecompositions.Any())
            {
               return await DecomposePropertyNodeAsync(originalPropertyNode, applicableDecompositions);
            }
         }

         return DecompositionTransformResult.DidNotDecompose;
      }

      private bool ShouldDecomposeInCurrentStage(
         IPropertyNodeDecomposition propertyNodeDecomposition, 
         PropertyNode originalPropertyNode,
         DecomposeStrategy callerCurrentStage)
      {
         var decomposeWhen = propertyNodeDecomposition.DecomposeWhen(originalPropertyNode, _targetInfo);
         if (decomposeWhen == DecomposeStrategy.BeforeSemanticAnalysis)
         {
            // This step never runs before semantic analysis, so a decomposer that asks for that
            // stage can never be honored and fails loudly.
            throw new System.InvalidOperationException("PropertyNodeDecomposition cannot decompose before semantic analysis.");
         }
         // Relies on the stage enum ordering, so a decomposer that asks for an earlier stage still
         // runs in a later one.
         return decomposeWhen <= callerCurrentStage;
      }

      private async Task<DecompositionTransformResult> DecomposePropertyNodeAsync(
         PropertyNode originalPropertyNode,
         IReadOnlyList<IPropertyNodeDecomposition> decomposers)
      {
         var splitter = new PropertyNodeSplitter(decomposers);

         // The node may be split into several parts, each paired with the decomposer that handles
         // it.
         foreach (var propertyNodeDecomposerPair in splitter.SplitPropertyNodeAndMapToDecomposers(originalPropertyNode))
         {
            var propertyNode = propertyNodeDecomposerPair.PropertyNode;
            var decomposer = propertyNodeDecomposerPair.Decomposer;

            var associator = new DecompositionTerminalAssociator(propertyNode.Terminals);
            var placeHolderVI = CompoundDecomposition.CreatePlaceholderDfirRoot(propertyNode.DfirRoot);
            // A part is inlined only when its decomposer built something; otherwise the part stays
            // as a plain property node.
            if (await decomposer.DecomposeAsync(propertyNode, placeHolderVI.BlockDiagram, associator, _targetInfo) != DecompositionTransformResult.DidNotDecompose)
            {
               InliningHelper.ReplaceNodeWithInlinedVI(propertyNode, placeHolderVI, associator, true);
            }
         }

         // Reported as decomposed even when no part was inlined, because the split alone has
         // already changed the graph.
         return DecompositionTransformResult.DecomposedIntoNewStructure;
      }
   }
}
