using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Implements the basic Value Class field accessor decomposition algorithm.
    /// </summary>
    public sealed class NativeClassFieldAccessorPropertyNodeDecomposition : ClassFieldAccessorPropertyNodeDecomposition
    {
        /// <summary>
        /// Used both as the error category marked changed on the root and as the source category of
        /// failed-resolve messages, so the two stay tied to this type.
        /// </summary>
        public static readonly string TransformCategory = typeof(NativeClassFieldAccessorPropertyNodeDecomposition).FullName;

        /// <summary>
        /// Decomposes a class field accessor property node.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2007:DoNotDirectlyAwaitATask", Justification = "Shutting off this warning as this library was built before things were fixed up according to warning guidelines.  The risk of making changes at this time is deemed higher than the benefit of such a change.")]
        public override async Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo)
        {
            Verifier.VerifyArgumentIsNotNull(propertyNode, "propertyNode");
            Verifier.VerifyArgumentIsNotNull(diagram, "diagram");
            Verifier.VerifyArgumentIsNotNull(terminalAssociator, "terminalAssociator");

            // Mark the error category of this transform as changed on the root
            diagram.DfirRoot.MarkErrorCategoryChanged(TransformCategory);

            // NTVC code path always uses target dependencies regardless of FeatureEnabled function and requires 
            // those target dependencies to be verified to ensure that our compilable definitions have been loaded
            await ResolveAndVerifyDependenciesForPrivateDataAsync(propertyNode, diagram); 

            // Runs only after dependency verification returns; an unresolved dependency throws
            // first, so the base decomposition never sees a type whose definitions failed to load.
            return await base.DecomposeAsync(propertyNode, diagram, terminalAssociator, targetInfo);
        }

        /// <summary>
        /// Determines if the given property node should be decomposed.
        /// </summary>
        /// <param name="propertyNode">The <see cref="PropertyNode"/> to check.</param>
        /// <returns>A <see cref="Boolean"/> indicating if the passed in <see cref="PropertyNode"/> should be decomposed.</returns>
        protected override bool ShouldDecompose(PropertyNode propertyNode)
        {
            // NTVC always decompse class field accesser nodes
            return true;
        }

        /// <summary>
        /// Creates an IPropertyNode (<see cref="ValueClassFieldAccessorNode"/>) from the the original PropertyNode.
        /// </summary>
        protected override IPropertyNode CreateFieldAccessorFromPropertyNode(PropertyNode originalPropertyNode, Diagram newDiagram)
        {
            // Only the first property item is carried over; any further items on the original node
            // are not copied to the new accessor.
            PropertyItemTerminalWrapper propertyItem = originalPropertyNode.PropertyItems.First();

            Terminal dataTerminal = propertyItem.Terminal;
            // The accessor keeps the original instance and takes the data type from the old
            // terminal, so the field's type is unchanged by decomposition.
            var classFieldAccessorNode = ValueClassFieldAccessorNode.Create(newDiagram, originalPropertyNode.Instance);

            classFieldAccessorNode.AddPropertyItem(
                propertyItem.Action,
                dataTerminal.DataType,
                propertyItem.Property.Path);

            return classFieldAccessorNode;
        }

        #region Private Methods
        private static async Task ResolveAndVerifyDependenciesForPrivateDataAsync(PropertyNode propertyNode, Diagram diagram)
        {
            // Dependencies are added to the root before they are checked, so they stay recorded
            // even when verification then aborts the compile.
            var dependencies =  await ResolveAndAddDependenciesForPropertyNodeAsync(propertyNode, diagram);
            VerifyAllSignatureDependenciesAreFullyResolved(propertyNode, dependencies);
        }

        private static async Task<IEnumerable<DfirDependency>> ResolveAndAddDependenciesForPropertyNodeAsync(PropertyNode propertyNode, Diagram diagram)
        {
            // The class's private fields are wrapped in a cluster so one type walk yields a
            // dependency for every field type.
            IEnumerable<DfirDependency> typeDependencies  = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(TargetCommonTypes.CreateClusterFromClassFields(propertyNode.InstanceDataType), diagram);
            AddTypeDependenciesToPropertyNode(propertyNode, typeDependencies);
            return typeDependencies;
        }

        private static void VerifyAllSignatureDependenciesAreFullyResolved(PropertyNode propertyNode, IEnumerable<DfirDependency> dependencies)
        {
            // Every unresolved dependency gets its own message before the single abort, so the
            // user sees all failures at once, not just the first.
            bool foundNoCompiledNameException = false;

            // A dependee whose owning component is NoComponent has no compiled definition to link
            // against, which is treated as a failed resolve.
            foreach (DfirDependency dependency in dependencies.Where(dep => dep.DependeeName.ConvertToCompilableDefinitionNameDuringMigration().OwningComponentRuntimeName == CompilableDefinitionName.NoComponent))
            {
                SetFailedResolveMessage(propertyNode, dependency);
                foundNoCompiledNameException = true;
            }

            if (foundNoCompiledNameException)
            {
                // Thrown once after the loop; with no unresolved dependency this is skipped and
                // decomposition continues.
                TargetCompileAbortedDueToErrorException.ThrowIt(propertyNode.DfirRoot.CompileSpecification);
            }
        }

        private static void SetFailedResolveMessage(Node node, DfirDependency dependency)
        {
            // The message shows the dependee name relative to the target scope rather than the
            // full qualified name.
            var relativePath = Core.QualifiedName.MakeRelativeQualifiedName(node.DfirRoot.GetTargetScopeName(), dependency.DependeeName.QualifiedName);
            var errorMessage = CommonNodeUserMessages.CreateFailedToResolveTypeDependencyMessage(TransformCategory, relativePath);
            node.SetDfirMessage(errorMessage);
        }

        private static void AddTypeDependenciesToPropertyNode(PropertyNode originalPropertyNode, IEnumerable<DfirDependency> signatureDependencies)
        {
            DfirRoot dfirRoot = originalPropertyNode.DfirRoot;

            // Update DFIR
            dfirRoot.AddDependencies((DfirElement)originalPropertyNode, signatureDependencies);
        }
        #endregion

    }
}
