using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Batch rule handling Component-related changes.
    /// </summary>
    public class ComponentBatchRule : BatchRule
    {
        /// <summary>
        /// Tag name for disabling ComponentItemProperties creation ComponentBatchRule with all environments.
        /// </summary>
        public const string DoNotRunComponentItemPropertyBatchRulesTagName = @"DoNotRunComponentItemPropertyBatchRules";

        /// <summary>
        /// Name uniquifying runs before parenting; both passes read the same transaction
        /// collection.
        /// </summary>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            HandleProperties(transactions);
            HandleParenting(transactions);
        }

        private static void HandleProperties(TransactionItemCollection transactions)
        {
            foreach (var transactionItem in transactions)
            {
                if (transactionItem.TargetElement is ComponentConfiguration)
                {
                    var pti = transactionItem as PropertyTransactionItem;
                    // Only a change to the Name property can make two configurations collide, so
                    // other property changes are ignored.
                    if (pti?.PropertyName == "Name")
                    {
                        var configuration = (ComponentConfiguration)transactionItem.TargetElement;
                        var component = configuration.ComponentDefinition;
                        // A configuration with no owning component has no siblings to clash with.
                        if (component != null)
                        {
                            UniquifyConfigurationNameIfNecessary(component, configuration);
                        }
                    }
                }
            }
        }

        private static void HandleParenting(TransactionItemCollection transactions)
        {
            foreach (var transactionItem in transactions)
            {
                if (!(transactionItem is OwnerComponentTransactionItem ocTransactionItem))
                {
                    continue;
                }

                if (ocTransactionItem.TargetElement is Envoy)
                {
                    // On removal, the old owner is either the component definition envoy itself or
                    // an envoy whose manager is referenced by one.
                    if (ocTransactionItem.ChangeType == OwnerComponentChangeType.RemovedFromTree
                        && ocTransactionItem.OldOwner is Envoy oldOwnerEnvoy)
                    {
                        var envoy = (Envoy)ocTransactionItem.TargetElement;

                        Envoy owningComponentDefinitionEnvoy;
                        if (oldOwnerEnvoy.IsComponentDefinitionEnvoy())
                        {
                            owningComponentDefinitionEnvoy = oldOwnerEnvoy;
                        }
                        else
                        {
                            owningComponentDefinitionEnvoy = oldOwnerEnvoy.EnvoyManager?.ReferencingEnvoy;
                        }

                        // Envoy added to another component?  If not, ignore it.
                        if (owningComponentDefinitionEnvoy != null && owningComponentDefinitionEnvoy.IsComponentDefinitionEnvoy())
                        {
                            // First tells the component configuration the envoy was removed from.  If there isn't one (i.e.
                            // the envoy was removed from the scratch component), nothing to do.
                            // NOTE: we're relying on the component deletion process to deleting the configuration first.
                            var owningComponentDefinition = owningComponentDefinitionEnvoy.ReferenceDefinition as ComponentDefinition;
                            // With no active configuration, no subtype is notified, but item
                            // properties are still cleaned up below.
                            IComponentSubtype subtype = owningComponentDefinitionEnvoy.GetActiveComponentConfiguration()?.ComponentSubtype;

                            subtype?.OnFileRemoved(owningComponentDefinitionEnvoy, envoy);

                            // Cleanup old ComponentItemProperties if necessary.
                            if (owningComponentDefinition != null)
                            {
                                // Nested envoys are removed as well, so item properties under a
                                // removed folder do not linger.
                                RemoveComponentItemProperties(owningComponentDefinition, envoy);
                            }
                        }
                    }
                    else if (ocTransactionItem.ChangeType == OwnerComponentChangeType.AssignedToNewOwner && ocTransactionItem.TargetElement.Rooted)
                    {
                        var newEnvoy = (Envoy)ocTransactionItem.TargetElement;
                        var owningComponentDefinition = newEnvoy.GetOwningComponentDefinitionEnvoy()?.ReferenceDefinition as ComponentDefinition;

                        if (owningComponentDefinition != null)
                        {
                            // This scenario covers multiple cases:
                            // * We're swapping file for some reason (likely a drag swap).  We want to preserve all per-item properties.
                            // * We're copy-pasting/duplicating.  We also want to preserve existing per-item properties (i.e. modifications).
                            // * We're moving file between components (done via drag/drop only).
                            var clonedEnvoy = newEnvoy.LinkedEnvoys.FirstOrDefault(e => e.GetOwningComponentDefinitionEnvoy()?.ReferenceDefinition == owningComponentDefinition);
                            if (clonedEnvoy != null)
                            {
                                foreach (var configuration in owningComponentDefinition.Configurations)
                                {
                                    var existingItem = configuration.GetComponentItemProperties(clonedEnvoy);
                                    // Default item properties carry no modifications, so there is
                                    // nothing to copy.
                                    if (existingItem != ComponentItemProperties.Default)
                                    {
                                        // Item has settings we need to copy over if they exist.
                                        configuration.CopySettingsFrom(existingItem, newEnvoy);
                                    }

                                    configuration?.ComponentSubtype?.OnFileRefactored(newEnvoy.GetOwningComponentDefinitionEnvoy(), clonedEnvoy, newEnvoy);
                                }

                                // A copied or moved member already has its settings, so item
                                // property initialization below is skipped for it.
                                continue;
                            }
                        }
                        else if (!AllowLooseFilesOnTarget(newEnvoy.Project, transactionItem))
                        {
                            // There's no owning component and we're on a targeted project (not scratch).
                            // Since loose files are not allowed, we need to ensure we're on the default compiled target, if
                            // the project has one.
                            var defaultCompileTarget = newEnvoy.Project.FindDefaultCompiledTarget();

                            // Remove from project if not on the default target or one of default target's mirrored targets.
                            bool mustBeOnDefault = MustBeOnDefaultTarget(newEnvoy);
                            // Only member file types that are external or forwarding references
                            // are limited to the default target; others stay where they were
                            // placed.
                            if (mustBeOnDefault && !IsOnDefaultTarget(newEnvoy, defaultCompileTarget))
                            {
                                // If the file already exists on the default target or a mirror of
                                // it, this copy is a duplicate and is removed; otherwise it is
                                // kept by moving it into the default component.
                                bool existingTargetFile = newEnvoy.LinkedEnvoys.FirstOrDefault(e => IsOnTargetOrMirroredTarget(e, defaultCompileTarget)) != null;
                                if (existingTargetFile)
                                {
                                    newEnvoy.RemoveFromProject();
                                }
                                else
                                {
                                    // The file has no copy on the project target, so add it to the default component
                                    // instead of removing it.
                                    var parentEnvoy = DefaultComponentHelpers.GetDefaultComponentEnvoy(newEnvoy.Project);
                                    newEnvoy.ReparentUnder(parentEnvoy);
                                }
                            }
                        }

                        // After adding or moving an item, ensure the ComponentItemsProperties exist, unless the transaction is tagged not to.
                        if (!transactionItem.ParentTransaction.Tags.Any(tag => tag.TagName == DoNotRunComponentItemPropertyBatchRulesTagName))
                        {
                            HandleNewMemberComponentItemProperties(newEnvoy);
                        }
                    }
                }
                else if (ocTransactionItem.TargetElement is ComponentConfiguration && ocTransactionItem.ChangeType != OwnerComponentChangeType.RemovedFromTree)
                {
                    // Ensure that configurations have unique names when moved to another component.
                    var configuration = (ComponentConfiguration)ocTransactionItem.TargetElement;
                    var component = ocTransactionItem.NewOwner as ComponentDefinition;
                    if (component != null)
                    {
                        // A configuration moved into a component with a same-named configuration
                        // is renamed, while the configurations already there keep their names.
                        UniquifyConfigurationNameIfNecessary(component, configuration);
                    }
                }
            }
        }

        /// <summary>
        /// Loose files are allowed on scratch projects, on tagged transactions, under the feature
        /// toggle, or when the project has no default compiled target.
        /// </summary>
        private static bool AllowLooseFilesOnTarget(Project project, TransactionItem transactionItem)
        {
            return project.IsScratchProject
                || transactionItem.ParentTransaction.HasTag(typeof(AllowLooseFilesOnTargetTag))
                || NationalInstruments.FeatureToggles.PlatformFrameworkFeatureToggles.IsLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixedDisabled
                || project.FindDefaultCompiledTarget() == null;
        }

        /// <summary>
        /// Determines if the <paramref name="envoy"/> is on the project's default compile target, one of its
        /// mirrored targets, or under the null target. This method also returns true if the envoy is not a
        /// project-level target envoy.
        /// </summary>
        private static bool IsOnDefaultTarget(Envoy envoy, ITargetScopeService defaultTarget)
        {
            var envoyTarget = envoy.GetOwningTrueTargetScope();

            // With no owning true target scope, no target rule applies, so the envoy counts as on
            // the default target.
            if (envoyTarget == null)
            {
                // Envoy isn't project-level target envoy.
                return true;
            }

            return IsOnTargetOrMirroredTarget(envoy, defaultTarget) || envoy.IsUnderNullTarget();
        }

        /// <summary>
        /// Determines whether the <paramref name="envoy"/> is allowed as a component member and is either an
        /// external file or a referenced file that is neither a component definition nor a package interface.
        /// </summary>
        private static bool MustBeOnDefaultTarget(Envoy envoy)
        {
            bool isValidComponentMemberType = IsAllowedAsComponentMember(envoy);
            bool isExternalFileForwarding = envoy.IsReferencedFileEnvoy() && !envoy.IsComponentDefinitionEnvoy() && !envoy.ReferencesPackageInterfaceDefinition();
            bool isExternalFileForAssembly = envoy.IsExternalFile();

            // A file must be an allowed member type and also be an external or forwarding file;
            // meeting only one of the two gives false.
            return isValidComponentMemberType && (isExternalFileForwarding || isExternalFileForAssembly);
        }

        private static bool IsAllowedAsComponentMember(Envoy envoy)
        {
            // An envoy whose file type is unknown is never treated as an allowed member.
            IFileTypeInfo fileTypeInfo = envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy);
            return fileTypeInfo != null && ComponentMemberFileTypeSupport.IsFileTypeAllowedOnComponent(fileTypeInfo, fileTypeInfo.FileExtension, envoy.Host);
        }

        /// <summary>
        /// Determines if the given <paramref name="envoy"/> is on the <paramref name="target"/> environment or one of its mirrored targets.
        /// </summary>
        private static bool IsOnTargetOrMirroredTarget(Envoy envoy, ITargetScopeService target)
        {
            var envoyTarget = envoy.GetOwningTrueTargetScope();

            // A mirrored scope is compared through the scope it mirrors, so files on a mirror
            // count as being on the target itself.
            if (envoyTarget?.MirroredScope != null)
            {
                envoyTarget = envoyTarget.MirroredScope;
            }

            return envoyTarget == target;
        }

        private static void HandleNewMemberComponentItemProperties(Envoy newEnvoy)
        {
            var owningComponentDefinition = newEnvoy.GetSelfOrOwningComponentDefinition();
            if (owningComponentDefinition != null)
            {
                // Only call InitializeComponentItemPropertiesOnAllConfigurations when the component definition of the file was also added.
                if (newEnvoy.EnvoyManager.ReferencingEnvoy == owningComponentDefinition.ReferencingEnvoy)
                {
                    owningComponentDefinition.InitializeComponentItemPropertiesOnAllConfigurations(newEnvoy.ToEnumerable());
                }
            }
        }

        private static void RemoveComponentItemProperties(ComponentDefinition componentDefinition, Envoy deletedEnvoy)
        {
            // Children are removed first and the scoping envoy last, covering the whole subtree.
            if (deletedEnvoy.IsScopingEnvoy())
            {
                foreach (Envoy childEnvoy in deletedEnvoy.Envoys)
                {
                    RemoveComponentItemProperties(componentDefinition, childEnvoy);
                }
            }

            componentDefinition.RemoveComponentItem(deletedEnvoy);
        }

        private static void UniquifyConfigurationNameIfNecessary(ComponentDefinition componentDefinition, ComponentConfiguration configuration)
        {
            foreach (var config in componentDefinition.Configurations)
            {
                // The configuration is renamed on every clash found; the loop goes on with the new
                // name against the rest of the list, while configurations already checked are not
                // looked at again.
                if (configuration != config && config.Name == configuration.Name)
                {
                    configuration.Name = componentDefinition.UniquifyConfigurationName(configuration.Name);
                }
            }
        }
    }
}
