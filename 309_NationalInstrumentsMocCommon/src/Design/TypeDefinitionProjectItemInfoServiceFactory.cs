/*
 * Exports a factory that gives type definition envoys a project-item info service, which decides
 * how such an item behaves in the project tree. Most members depend on IsClass. IsClass checks
 * object-oriented programming support and the preferred envoy, then reads either the loaded
 * definition or a cache service signature. For a class, the item can hold children under the
 * definition's scope and offers class-specific creation commands and a class icon. Otherwise it
 * falls back to base menu items and a type definition icon.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted.MocCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [ExportEnvoyServiceFactory(typeof(TypeDefinitionProjectItemInfoService))]
    internal sealed class TypeDefinitionProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call creates a new service instance.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new TypeDefinitionProjectItemInfoService();
        }

        private sealed class TypeDefinitionProjectItemInfoService : ProjectItemContainerInfoDefaultService
        {
            public override Envoy ParentEnvoyForChildItems
            {
                get
                {
                    var envoy = AssociatedEnvoy;
                    if (envoy == null)
                        return null;

                    // The envoy is read under the model read lock. An unrooted envoy yields no
                    // parent, so child items get no parent envoy.
                    using (envoy.AcquireModelReadLock())
                    {
                        if (!envoy.Rooted)
                            return null;

                        // The envoy's own reference definition wins. If it has none, the first
                        // non-null definition among its linked envoys is used. Only a
                        // GTypeDefinition supplies a Scope; any other result, or no definition,
                        // gives null.
                        var definition = envoy.ReferenceDefinition
                                         ?? envoy.LinkedEnvoys.Select(e => e.ReferenceDefinition)
                                             .FirstOrDefault(d => d != null);

                        return (definition as GTypeDefinition)?.Scope;
                    }
                }
            }

            public override bool CanHaveChildren => IsClass();

            public override bool CanAddChildren => IsClass();

            public override bool MightHaveChildren
            {
                get
                {
                    if (!IsClass())
                        return false;

                    // AssociatedEnvoy is dereferenced without a null check here because IsClass
                    // already returned true, and that needs a non-null envoy.
                    var preferredTypeEnvoy = AssociatedEnvoy.TryGetPreferredEnvoy();
                    if (preferredTypeEnvoy != null && !ExpandingUnloadedProjectItem)
                    {
                        var typeEnvoyManager = preferredTypeEnvoy.GetReferencedEnvoyManager();
                        if(typeEnvoyManager != null)       
                        {
                            // The return sits inside the using block, so Any finishes walking the
                            // descendants breadth-first before the locking manager is disposed. In
                            // every other case the getter falls through and returns true.
                            using (var lockingManager = new SourceModelHierarchyLockingManager())
                                return typeEnvoyManager.GetDescendantsBreadthFirst(lockingManager)
                                    .OfType<Envoy>().Any(e => e.IsReferencedFileEnvoy());
                        }
                    }
                    return true;
                }
            }

            private bool IsClass()
            {
                var envoy = AssociatedEnvoy;
                if (envoy == null)
                {
                    return false;
                }

                if (!envoy.Host.IsObjectOrientedProgrammingSupported())
                {
                    return false;
                }

                // Every later check reads the preferred envoy, not the associated one.
                envoy = envoy.TryGetPreferredEnvoy();
                if (envoy == null)
                {
                    return false;
                }

                var definition = envoy.ReferenceDefinition as GTypeDefinition;
                if (definition != null)
                {
                    return definition.IsClass;
                }

                // When no GTypeDefinition is loaded, an initialized cache service answers from its
                // signature. Otherwise Initialize is called on the cache service and this call
                // still returns false, so a later call can return true once the signature is
                // available.
                var cacheService = TypeDefinitionCacheService.GetCacheService(envoy);
                if (cacheService != null)
                {
                    if (cacheService.Initialized)
                    {
                        return cacheService.Signature.IsUserDefinedClass();
                    }

                    DependencyTargetExportHelpers.Initialize(cacheService);
                }

                return false;
            }

            public override IEnumerable<ICommandEx> GetContextMenuItems(ProjectItemViewModel projectItemViewModel)
            {
                var context = AssociatedEnvoy;
                var preferredTypeEnvoy = context?.TryGetPreferredEnvoy();
                if (IsClass())
                {
                    // A true IsClass guarantees preferredTypeEnvoy is non-null. An unloaded
                    // definition triggers a load on the host dispatcher, and the callback disposes
                    // any locked source file it receives.
                    if (preferredTypeEnvoy.ReferenceDefinition == null)
                    {
                        preferredTypeEnvoy.BeginLoad((lockedSourceFile, exception) => lockedSourceFile?.Dispose(),
                            preferredTypeEnvoy.Host.Dispatcher);
                    }

                    yield return TypeDefinitionCommands.CreateFilesPaneMemberCreationCommandGroup(Host, preferredTypeEnvoy, ProjectExplorerCommands.CreateNewWeight);
                    yield return new ShellCommandInstance(TypeDefinitionCommands.CreateChildClassCommand, preferredTypeEnvoy){Weight = ProjectExplorerCommands.CreateNewWeight};
                    yield return new ShellCommandInstance(CommandHelpers.SeparatorItem){Weight = ProjectExplorerCommands.AddItemSeparatorWeight};
                }
                else
                {
                    foreach (var command in base.GetContextMenuItems(projectItemViewModel))
                    {
                        yield return command;
                    }
                }
                // These two items are added in both branches with weight 0.9. When the item is not
                // a class, preferredTypeEnvoy can be null here.
                yield return new ShellCommandInstance(CommandHelpers.SeparatorItem){Weight = 0.9};
                yield return new ShellCommandInstance(TypeDefinitionProjectItemCommands.TypeDefinitionProjectItemGoToParentCommand,preferredTypeEnvoy){Weight = 0.9};
            }

            public override PlatformImage Icon
            {
                get
                {
                    // IsClass is evaluated again on each read, so the icon can switch once the
                    // definition loads or the cache service initializes.
                    string resourceUri = IsClass() ? "Resources/ClassIcon.xml" : "Resources/TypeDefinitionIcon.xml";
                    return ResourceHelpers.LoadImage(typeof (MocCommonResource), resourceUri);
                }
            }
        }
    }
}
