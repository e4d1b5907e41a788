/*
 * Prepares the DfirRoot of a shared resource collection. It marks the root non-reentrant and
 * stamps source model ids, built from the collection's identifier, on both the root and its block
 * diagram. It then records one compile specification for each descendant process of the
 * collection's system model facade, each with a child build spec derived from the collection's
 * build spec. The collection compile handler reads these back through GetResources.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A Dfir generator that can initialize a <see cref="DfirRoot"/> for a <see cref="SharedResourceCollection"/>
    /// </summary>
    internal class SharedResourceCollectionDfirRootInitializer : IDfirGenerator
    {
        /// <inheritdoc />
        public void Generate(DfirRoot dfirRoot,
                             ICompilableModel sourceModel,
                             BuildSpec buildSpec,
                             CompileCancellationToken cancellationToken)
        {
            // This value flows into the compile signature that the collection compile handler
            // predicts.
            dfirRoot.Reentrancy = Reentrancy.NotSupported;

            // The cast throws InvalidCastException if the model is not a SharedResourceCollection.
            var collection = (SharedResourceCollection) sourceModel;

            ExtendedQualifiedName name = dfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(collection.Identifier);
            dfirRoot.SetSourceModelIds(name);
            dfirRoot.BlockDiagram.SetSourceModelIds(name);

            var sharedResourceCollectionProcess = collection.FindSystemModelFacade<IFacade>();

            var resourceCompileSpecifications = new List<CompileSpecification>();

            // The specifications follow the order of DescendantProcesses. The built package
            // compares its members without regard to order, so a different order alone does not
            // make two packages unequal.
            foreach (var process in sharedResourceCollectionProcess.RootTree.DescendantProcesses)
            {
                var resourceDefinitionName = process.GetAssociatedEnvoy().GetCompilableDefinitionName();
                var resourceBuildSpec = buildSpec.CreateChildBuildSpec(resourceDefinitionName);
                
                resourceCompileSpecifications.Add(new CompileSpecification(resourceDefinitionName, resourceBuildSpec));
            }
            // SetResources stores a copy of this list on the root.
            dfirRoot.SetResources(resourceCompileSpecifications);
        }
    }
}
