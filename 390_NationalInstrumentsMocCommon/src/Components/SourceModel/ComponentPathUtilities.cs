/*
 * Works out where a component member is stored in the project. The envoy overload returns the
 * component directory itself for the root namespace, and also for the pending new root namespace
 * during a root-namespace refactor. For any other member it joins three parts: the component
 * directory, a folder path built from the parent namespaces below the root namespace, and the
 * desired name. The relative variant checks that the envoy is rooted and directly owned by a
 * component, then passes an empty directory, so its result is relative to the component folder.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal static class ComponentPathUtilities
    {
        /// <summary>
        /// Calculates the location to store the component member in the project
        /// </summary>
        /// <param name="componentMemberEnvoy">Component member to find the path for</param>
        /// <param name="componentDirectory">Component directory the member belongs to</param>
        /// <param name="desiredName">Desired name of the new member</param>
        /// <remarks>This method should not be made public, there's odd semantics with the root namespace.</remarks>
        internal static string CalculateComponentMemberStoragePath(Envoy componentMemberEnvoy, string componentDirectory, string desiredName)
        {
            var componentDefinition = componentMemberEnvoy.GetSelfOrOwningComponentDefinition();
            // Both root namespaces are checked because a multi-level rename sets NewRootNamespace
            // before RootNamespace is replaced, and either one must map to the component folder
            // itself.
            if (componentMemberEnvoy == componentDefinition.RootNamespace
                || componentMemberEnvoy == componentDefinition.NewRootNamespace)
            {
                return componentDirectory;
            }

            return CalculateComponentMemberStoragePath(componentDirectory, CalculateParentNamespaceRelativePath(componentMemberEnvoy), desiredName, componentMemberEnvoy.ModelDefinitionType, componentMemberEnvoy.Project);
        }

        internal static string CalculateComponentMemberStoragePath(string componentDirectory, string parentNamespaceRelativePath, string desiredName, BindingKeyword modelDefinitionType, Project project)
        {
            // Check if the component member should be placed in a folder
            if (project.Host.RequiresItemFolder(modelDefinitionType))
            {
                // Item types that need their own folder get the name doubled, so a member named
                // Foo is stored as Foo inside a folder named Foo.
                desiredName = project.StorageManager.Combine(desiredName, desiredName);
            }

            // parentNamespaceRelativePath is empty when the member sits directly under the root
            // namespace, so the result is just the directory plus the name.
            return project.StorageManager.Combine(componentDirectory, parentNamespaceRelativePath, desiredName);
        }

        /// <summary>
        /// Calculates the location to store the component member in the project
        /// </summary>
        /// <param name="componentMemberEnvoy">Component member to find the path for</param>
        internal static string CalculateComponentMemberRelativeStoragePath(this Envoy componentMemberEnvoy)
        {
            // Uses only the last identifier of the envoy's qualified name as the file name.
            return componentMemberEnvoy.CalculateComponentMemberRelativeStoragePath(componentMemberEnvoy.Name.Last);
        }

        /// <summary>
        /// Calculates the location to store the component member in the project
        /// </summary>
        /// <param name="componentMemberEnvoy">Component member to find the path for</param>
        /// <param name="desiredName">Desired name of the new member</param>
        private static string CalculateComponentMemberRelativeStoragePath(this Envoy componentMemberEnvoy, string desiredName)
        {
            Verifier.VerifyArgumentIsNotNull(componentMemberEnvoy, "componentMemberEnvoy");
            // An unrooted envoy has no owning hierarchy to compute a path against, so it is
            // rejected before any lookup.
            if (!componentMemberEnvoy.Rooted)
            {
                throw new System.ArgumentException("Envoy is not rooted.", "componentMemberEnvoy");
            }
            // Only direct members of a component are accepted, because the path logic measures
            // namespaces relative to that component's root namespace.
            if (!componentMemberEnvoy.EnvoyManager.ReferencingEnvoy.IsComponentDefinitionEnvoy())
            {
                throw new System.ArgumentException("Envoy is not a direct member of a component: " + componentMemberEnvoy.MakeDebugAbsoluteQualifiedName(), "componentMemberEnvoy");
            }

            // An empty directory makes the combined path relative to the component folder.
            return CalculateComponentMemberStoragePath(componentMemberEnvoy, string.Empty, desiredName);
        }

        private static string CalculateParentNamespaceRelativePath(Envoy componentMemberEnvoy)
        {
            var namespacesRelativeToComponent = GetAdjustedRootNamespaceIfRefactoring(componentMemberEnvoy.GetSelfOrOwningComponentDefinition(), componentMemberEnvoy);

            var parentNamespaceRelativePath = string.Empty;
            // No folders are added when the parent scope is the root namespace scope. Otherwise
            // each identifier of the parent's name relative to that scope becomes one folder, so a
            // parent A.B gives the folder path A then B.
            if (componentMemberEnvoy.ParentScope != namespacesRelativeToComponent)
            {
                var parentNamespaceRelativeName = ((Envoy)componentMemberEnvoy.ParentScope).MakeRelativeQualifiedName(namespacesRelativeToComponent);
                parentNamespaceRelativePath = componentMemberEnvoy.GetStorageManager().Combine(parentNamespaceRelativeName.Split().Select(qname => qname.Last).ToArray());
            }

            return parentNamespaceRelativePath;
        }

        /// <summary>
        /// Chooses which root namespace scope paths are measured from. It walks up the member's
        /// parent envoys and stops at whichever of NewRootNamespace or RootNamespace it meets
        /// first. It falls back to the original root when no refactor is pending or neither is an
        /// ancestor. A root that is the hierarchy root supplies its own element scope; any other
        /// root supplies its target scope service's scope.
        /// </summary>
        private static IQualifiedScope GetAdjustedRootNamespaceIfRefactoring (ComponentDefinition componentDefinition, Envoy componentMemberEnvoy)
        {
            var originalRootNamespaceScope = componentDefinition.RootNamespace == componentDefinition.AssociatedEnvoyHierarchyRoot ?
                componentDefinition.RootNamespace.ElementServices.Scope :
                ((IQualifiedScopeService)componentDefinition.RootNamespace.GetTargetScopeService()).Scope;

            if (componentDefinition.NewRootNamespace != null)
            {
                var parentEnvoy = componentMemberEnvoy.ParentScope as Envoy;
                // The walk ends when a parent scope is not an Envoy.
                while (parentEnvoy != null)
                {
                    if (parentEnvoy == componentDefinition.NewRootNamespace)
                    {
                        var newRootNamespaceScope = componentDefinition.NewRootNamespace == componentDefinition.AssociatedEnvoyHierarchyRoot ?
                                    componentDefinition.NewRootNamespace.ElementServices.Scope :
                                    ((IQualifiedScopeService)componentDefinition.NewRootNamespace.GetTargetScopeService()).Scope;
                        return newRootNamespaceScope;
                    }
                    else if (parentEnvoy == componentDefinition.RootNamespace)
                    {
                        return originalRootNamespaceScope;
                    }

                    parentEnvoy = parentEnvoy.ParentScope as Envoy;
                }
            }

            return originalRootNamespaceScope;
        }
    }
}
