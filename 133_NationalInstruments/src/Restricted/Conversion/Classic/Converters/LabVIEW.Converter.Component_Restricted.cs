/*
 * Creates the next-generation component that stands in for an in-memory classic component, and
 * places each converted child file inside that component under its namespace. CreateChildEnvoy
 * looks for the file by its relative dependency name and adds it only when it is missing.
 * GetParentNamespace finds or creates the chain of namespaces for the file, one transaction for
 * each namespace it adds. Every converter member reads the same classic component through the
 * Component property. InitializeEnvoyCreateInfo sets the component's name and root namespace.
 * ConvertInternalAsync only forwards the componentization message to the error log.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converter for a classic component file that produces a ComponentDefinition and acts as the
    /// container into which child conversion entries add their envoys.
    /// </summary>
    internal class InMemoryComponentConverter : DefinitionGeneratingConverter, IConvertedProjectItemContainer
    {
        public InMemoryComponentConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
        }

        /// <summary>
        /// Definition type keyword for what this converter generates, given as a string that
        /// converts to BindingKeyword.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType
        {
            get { return "ComponentDefinition"; }
        }

        /// <summary>
        /// Casts ClassicFile to InMemoryComponentFile, so it throws if this converter is attached
        /// to any other classic file type.
        /// </summary>
        private Restricted.Conversion.Classic.Runner.Component Component
        {
            get { return ((InMemoryComponentFile)ClassicFile).Component; }
        }

        /// <summary>
        /// Walks the identifiers of namespaceName from first to last, finding or creating each
        /// level, and returns the innermost namespace envoy; for "A.B.C" it gets or adds A under
        /// the root, then B under A, then C under B, and returns C.
        /// </summary>
        private Envoy GetParentNamespace(ComponentDefinition componentDefinition, QualifiedName namespaceName)
        {
            // If the namespace is empty, we've hit the root namespace
            if (namespaceName.IsEmpty)
            {
                return componentDefinition.RootNamespace;
            }
            else
            {
                // Get the correct existing namespace if it already exists
                var namespaceEnvoyRoots = componentDefinition.AssociatedEnvoyHierarchyRoot.Envoys
                    .Where(e => QualifiedScopeServiceHelpers.IsScopingEnvoy(e));
                // Only the first identifier is matched here, against the last segment of each
                // scoping envoy's name at the top of the hierarchy.
                var result = namespaceEnvoyRoots.FirstOrDefault(child => child.Name.Last == namespaceName.First);

                // Each namespace that is missing is added in its own committed transaction, so
                // levels created earlier stay in place even if a later level fails.
                if (result == null)
                {
                    // Create the namespace under the root namespace
                    using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Add namespace to the component", TransactionPurpose.UserAction))
                    {
                        result = componentDefinition.AddNewNamespaceUnderRootNamespace(namespaceName.First);
                        transaction.Commit();
                    }
                }

                Envoy currentParent = result;
                // The first identifier was handled above, so the loop starts from the second one
                // and looks only among the scopes owned by the current parent.
                foreach (var identifier in namespaceName.Identifiers.Skip(1))
                {
                    var scopes = currentParent.Components.OfType<IQualifiedScope>();
                    var child = scopes.Select(scope => scope.ReferencingEnvoy);
                    var result2 = child.FirstOrDefault(grandchild => grandchild.Name.Last == identifier);
                    if (result2 == null)
                    {
                        using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Add namespace to the component", TransactionPurpose.UserAction))
                        {
                            result2 = componentDefinition.AddNewNamespace(identifier, currentParent);
                            transaction.Commit();
                        }
                    }
                    currentParent = result2;
                }
                return currentParent;
            }
        }

        /// <summary>
        /// No model conversion happens here; the method completes synchronously after logging the
        /// componentization message, if there is one.
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            if (Component.ComponentizationMessage != null)
            {
                ConversionEntry.ErrorLog.LogMessage(Component.ComponentizationMessage);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns the envoy for childEntry inside the component that owns target, creating it only
        /// if no source file envoy in the component already has the same relative dependency name,
        /// so repeated calls for one entry return the existing envoy.
        /// </summary>
        public Envoy CreateChildEnvoy(ITargetScopeService target, ConversionEntry childEntry, IFileType fileType)
        {
            var targetService = FindEnvoy(target);
            ComponentDefinition componentDefinition = (ComponentDefinition)targetService.ReferenceDefinition;
            QualifiedName namespaceName = Component.GetNamespace(childEntry);
            // The lookup key is the child's namespace followed by its next-generation file name,
            // and it is compared with each descendant file's MakeRelativeDependencyName result.
            QualifiedName relativeDependencyName = namespaceName.Add(childEntry.NextGenFileName);
            Envoy result =
                componentDefinition
                .GetDescendantSourceFileEnvoys()
                .FirstOrDefault(e => e.MakeRelativeDependencyName() == relativeDependencyName);
            if (result == null)
            {
                // The namespace chain is resolved before the file transaction opens, because
                // GetParentNamespace commits transactions of its own.
                Envoy parentEnvoy = GetParentNamespace(componentDefinition, namespaceName);
                using (var transaction = componentDefinition.TransactionManager.BeginTransaction("Add files to the component", TransactionPurpose.UserAction))
                {
                    // The first IConvertedProjectItemManager on the entry decides whether the file
                    // is referenced where it already is or created as a new file.
                    var fileContainer = childEntry.QueryService<IConvertedProjectItemManager>().FirstOrDefault();
                    if (fileContainer is ExternalFileProjectItemManager)
                    {
                        // Reference the existing file at its new location
                        result = ConvertedProjectItemContainerHelpers.AddReferenceToExistingFile(childEntry, fileType, parentEnvoy);

                        // AddReferenceToExistingFile can return null; in that case no tag is added
                        // and null is returned to the caller.
                        if (result != null)
                        {
                            transaction.AddTag(new UserCreatedEnvoyTag(result));
                        }
                    }
                    else
                    {
                        // Create a new file with the generated definition at its new location
                        result = childEntry.AddNewFile(childEntry.NextGenFileName, fileType, parentEnvoy);

                        // Export the definition if necessary
                        DefinitionGeneratingConverter definitionGenerator = childEntry
                            .QueryService<DefinitionGeneratingConverter>()
                            .FirstOrDefault();
                        // A child with no DefinitionGeneratingConverter service keeps the default
                        // export setting.
                        if (definitionGenerator != null)
                        {
                            var componentSubtype = componentDefinition.DefaultConfiguration.ComponentSubtype;
                            // The child is marked exported only when both hold: the component
                            // subtype allows that child's definition type to be exported, and the
                            // classic component marked the entry as exported.
                            if (componentSubtype.CanBeExported(definitionGenerator.NextGenModelDefinitionType)
                                && Component.GetExported(childEntry))
                            {
                                // Set exported explicitly based on the classic export setting
                                componentDefinition.DefaultConfiguration.SetExported(result, true);
                            }
                        }
                    }

                    // Added in both branches, so every file added through this path carries the
                    // tag when the transaction commits.
                    transaction.AddTag(new BasicTag("DoNotRunComponentItemPropertyBatchRules"));
                    transaction.Commit();
                }
            }
            return result;
        }

        /// <summary>
        /// Fills component create options from the classic component, attaches them to createInfo
        /// as a service, and returns the same createInfo object.
        /// </summary>
        internal override EnvoyCreateInfo InitializeEnvoyCreateInfo(EnvoyCreateInfo createInfo)
        {
            ComponentCreateOptions componentCreateOptions = ComponentCreateOptions.DefaultComponentCreateOptions;
            componentCreateOptions.Name = QualifiedName.Parse(createInfo.Name);
            componentCreateOptions.RootNamespace = Component.CommonNamespace;
            // A target converter can adjust the options only for a top-level component, meaning
            // that no other component references it and exactly one project target does.
            if (Component.ReferencingComponents.Count == 0 &&
                EnumerableHelper.TryGetSingleElement(Component.ReferencingProjectTargets, out var projectTarget))
            {
                // The null-conditional skips the adjustment when that project target has no
                // converter.
                projectTarget.TargetConverter?.ModifyTopLevelComponentCreateOptions(componentCreateOptions);
            }
            createInfo.AttachService(componentCreateOptions);
            return createInfo;
        }
    }
}
