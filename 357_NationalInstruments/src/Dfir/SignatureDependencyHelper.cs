using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using ExtendedQualifiedName = NationalInstruments.Linking.ExtendedQualifiedName;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper extensions that populate the execution structure with dependencies that are required for source code
    /// generation.
    /// </summary>
    public static class SignatureDependencyHelper
    {
        #region Helpers for SignatureDependency

        /// <summary>Gets a signature dependency for the given type.</summary>
        /// <param name="type">Type to generate a signature dependency for.</param>
        /// <param name="name">The name of the method or class.</param>
        /// <param name="dfirRoot">A dfir root reference</param>
        /// <returns>The SignatureDependency.</returns>
        [Obsolete("Call CreateDfirDependencyForType", false)]
        public static SignatureDependency CreateSignatureDependencyForType(this ValriTor type, ExtendedQualifiedName name, DfirRoot dfirRoot)
        {
            // Forwards to the build spec overload using the root's build spec.
            return type.CreateSignatureDependencyForType(name, dfirRoot.BuildSpec);
        }

        /// <summary>Gets a signature dependency for the given type.</summary>
        /// <param name="type">Type to generate a signature dependency for.</param>
        /// <param name="name">The name of the method or class.</param>
        /// <param name="buildSpec">Specifies the build configuration of the provided name</param>
        /// <returns>The SignatureDependency.</returns>
        [Obsolete("Call CreateDfirDependencyForType", false)]
        public static SignatureDependency CreateSignatureDependencyForType(this ValriTor type, ExtendedQualifiedName name, BuildSpec buildSpec)
        {
            // Any dependency that is not a SignatureDependency comes back as null because of the
            // as cast.
            return DfirDependencyForTypeHelper.CreateDfirDependencyForType(type, NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(name), buildSpec) as SignatureDependency;
        }

        /// <summary>
        /// Generates the list of dependencies required to define or access a type. For a subroutine this would generate
        /// the list of dependencies required to call the subroutine. For a generated structure (e.g. user defined type or
        /// a node class), this would generate the list of dependencies required to define that structure.
        /// </summary>
        /// <param name="type">The type to generate a list of dependencies for.</param>
        /// <param name="diagram">The diagram that is requesting the type gen information. Used to know which top level DFIR
        /// is being gen'd so that it knows whether to break a dep cycle between a subvi and a recursive vi.</param>
        /// <returns>The list of dependencies.</returns>
        [Obsolete("Dependency Rearchitecture", true)]
        public static async Task<IReadOnlyList<SignatureDependency>> CreateSignatureDependenciesFromTypeAsync(this ValriTor type,
                                                                                                Diagram diagram)
        {
            // Entries that are not SignatureDependency become null entries in the list rather than
            // being dropped.
            var dependencies = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(type, diagram);
            return dependencies.Select(d => d as SignatureDependency).ToList();
        }

        /// <summary>
        /// Generates the list of dependencies required to define or access a type. For a subroutine this would generate
        /// the list of dependencies required to call the subroutine. For a generated structure (e.g. user defined type or
        /// a node class), this would generate the list of dependencies required to define that structure.
        /// </summary>
        /// <param name="type">The type to generate a list of dependencies for.</param>
        /// <param name="diagram">The diagram that is requesting the type gen information. Used to know which top level DFIR
        /// is being gen'd so that it knows whether to break a dep cycle between a subvi and a recursive vi.</param>
        /// <returns>The list of dependencies.</returns>
        [Obsolete("Dependency Rearchitecture", true)]
        public static IEnumerable<SignatureDependency> CreateSignatureDependenciesFromType(this ValriTor type, Diagram diagram)
        {
            // Uses the build spec of the diagram's own root as the parent build spec.
            return type.CreateSignatureDependenciesFromType(diagram, diagram.DfirRoot.BuildSpec);
        }

        /// <summary>
        /// Generates the list of dependencies required to define or access a type. For a subroutine this would generate
        /// the list of dependencies required to call the subroutine. For a generated structure (e.g. user defined type or
        /// a node class), this would generate the list of dependencies required to define that structure.
        /// </summary>
        /// <param name="type">The type to generate a list of dependencies for.</param>
        /// <param name="diagram">The diagram that is requesting the type gen information. Used to know which top level DFIR
        /// is being gen'd so that it knows whether to break a dep cycle between a subvi and a recursive vi.</param>
        /// <param name="parentBuildSpec">The build configuration of the parent node that discovered this dependency</param>
        /// <returns>The list of dependencies.</returns>
        [Obsolete("Dependency Rearchitecture", true)]
        public static IEnumerable<SignatureDependency> CreateSignatureDependenciesFromType(this ValriTor type,
                                                                                Diagram diagram,
                                                                                BuildSpec parentBuildSpec)
        {
            // Select with as keeps the element count, with null for each non-signature dependency.
            // The sequence is lazy.
            return DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(type, diagram, parentBuildSpec).Select(d => d as SignatureDependency);
        }

        /// <summary>
        /// Generates the list of dependencies required to define or access a type. For a subroutine this would generate
        /// the list of dependencies required to call the subroutine. For a generated structure (e.g. user defined type or
        /// a node class), this would generate the list of dependencies required to define that structure.
        /// </summary>
        /// <param name="type">The type to generate a list of dependencies for.</param>
        /// <param name="dfirRoot">The dfir root that is requesting the type gen information. Used to know which top level DFIR
        /// is being gen'd so that it knows whether to break a dep cycle between a subvi and a recursive vi.</param>
        /// <returns>The list of dependencies.</returns>
        [Obsolete("Dependency Rearchitecture", true)]
        public static IEnumerable<SignatureDependency> CreateSignatureDependenciesFromType(this ValriTor type, DfirRoot dfirRoot)
        {
            // The root is reduced to its block diagram, and from there to the root's build spec.
            return type.CreateSignatureDependenciesFromType(dfirRoot.BlockDiagram);
        }

        /// <summary>
        /// Generates the list of dependencies required to define or access a type. For a subroutine this would generate
        /// the list of dependencies required to call the subroutine. For a generated structure (e.g. user defined type or
        /// a node class), this would generate the list of dependencies required to define that structure.
        /// </summary>
        /// <param name="type">The type to generate a list of dependencies for.</param>
        /// <param name="node">The node that is requesting the type gen information. Used to know which top level DFIR
        /// is being gen'd so that it knows whether to break a dep cycle between a subvi and a recursive vi.</param>
        /// <returns>The list of dependencies.</returns>
        [Obsolete("Dependency Rearchitecture", true)]
        public static IEnumerable<SignatureDependency> CreateSignatureDependenciesFromType(this ValriTor type, Node node)
        {
            // The node's parent diagram determines the root that is requesting the type.
            return type.CreateSignatureDependenciesFromType(node.ParentDiagram);
        }

        /// <summary>
        /// Builds the dependencies for the standard error type on behalf of the given root.
        /// </summary>
        [Obsolete("Dependency Rearchitecture", true)]
        public static IEnumerable<DfirDependency> CreateSignatureDependenciesForErrorType(DfirRoot dfirRoot)
        {
            return CreateSignatureDependenciesFromType(PFTypes.Error, dfirRoot);
        }
        #endregion
    }
}
