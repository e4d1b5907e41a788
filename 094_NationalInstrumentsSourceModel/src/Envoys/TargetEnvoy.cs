using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Contains definition and loading logic for the target envoy.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(TargetEnvoy))]
    public sealed class TargetEnvoy : DefinitionReference
    {
        /// <summary>
        /// This is created when MEF imports are satisfied; it is null until then.
        /// </summary>
        private RootScope _rootScope;
        /// <summary>
        /// These lists stay null until AddTargetedKeywords or ChangeTargetedKeywords first runs,
        /// and UpdateTargetedKeywords relies on them having been created by then.
        /// </summary>
        private List<string> _targetedAddKeywords;
        private List<string> _targetedRemoveKeywords;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public TargetEnvoy()
        {
            // Each new target starts with the default name from resources, which later code may
            // rename.
            Name = new QualifiedName(NationalInstruments.SourceModel.Resources.TargetEnvoy.DefaultName);
        }

        /// <summary>
        /// Set by MEF to implementers of <see cref="IApplicationFeatureSet"/>
        /// </summary>
        [Import(AllowDefault = true)]
        public IApplicationFeatureSet FeatureSet { get; set; }

        /// <summary>
        /// Set by MEF to implementers of <see cref="IProjectInitialization"/>
        /// </summary>
        [Import(AllowDefault = true)]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<System.Lazy<IProjectInitialization>> ProjectInitializers { get; set; }

        /// <summary>
        /// Validate the project is loaded correctly
        /// </summary>
        /// <param name="context">Validation Context</param>
        /// <returns>True if validation was successful, false otherwise</returns>
        public override bool Validate(ValidationContext context)
        {
            // The definition is attached only at the Start state, so later validation passes do
            // not rebind it.
            if (context.State == ValidationState.Start)
            {
                var namespaces = File.Namespaces;
                // The namespace whose name equals this target's name is taken to hold the target's
                // root definition, which is its first definition.
                var namespaceMatchingTargetName = namespaces.Where(n => n.Name == Name).FirstOrDefault();
                if (namespaceMatchingTargetName != null)
                {
                    //Reparent the root definition to be owned by the target
                    UpdateDefinition(namespaceMatchingTargetName.Definitions[0]);
                }
                else
                {
                    //We're here if we're a project that was just saved for the first time
                    InitializeNew("DefaultTarget", String.Empty, Name);
                }
            }
            // The base validation always runs, whether or not the definition was rebound above.
            return base.Validate(context);
        }

        internal override void AddEnvoyKeywords()
        {
            base.AddEnvoyKeywords();
            // Marks targets as scoping envoys in addition to the base keywords.
            AddBindingKeywords("ScopingEnvoy", false);
        }

        internal override void InitializationComplete()
        {
            base.InitializationComplete();
            ((Namespace)Definition.Parent).Name = Name;
            Definition.Name = Name;
            // FeatureSet and ProjectInitializers are optional imports and may be null when no
            // exporter exists.
            if (FeatureSet != null)
            {
                FeatureSet.InitializeTarget(this);
            }

            // Call all initializers.
            if(ProjectInitializers != null)
            {
                foreach (var initializer in ProjectInitializers)
                {
                    // Reading Value creates each lazy initializer, and this happens only when a
                    // target finishes initializing.
                    initializer.Value.InitializeTarget(this);
                }
            }
        }

        /// <summary>
        /// Searches one level of children first and only then descends, so a direct child with the
        /// name wins over a deeper one. Returns null if no envoy at any depth matches.
        /// </summary>
        internal Envoy FindChildItem(QualifiedName name, IParentChildCollection<Element> children)
        {
            Envoy envoy = children.Where(c => c is Envoy && (c as Envoy).Name == name).FirstOrDefault() as Envoy;
            if (envoy == null)
            {
                foreach (var item in children.OfType<Envoy>())
                {
                    envoy = FindChildItem(name, item.Children);
                    if (envoy != null)
                    {
                        return envoy;
                    }
                }
            }
            return envoy;
        }

        /// <summary>
        /// Starts a task to load a source file and calls the provided method when the load completes.
        /// </summary>
        /// <param name="qualifiedName">The qualified name of the file to be loaded.</param>
        /// <param name="loadComplete">The method to be called when the load completes on the UIThread</param>
        /// <param name="dispatcher">The Dispatcher of the thread used to load the file</param>
        public void BeginLoad(QualifiedName qualifiedName, Action<SourceFile, System.Exception> loadComplete, Dispatcher dispatcher)
        {
            QualifiedName trimmedQualifiedName = null;
            var pathParts = new List<string>();
            TargetEnvoy targetEnvoy = Target;
            while (targetEnvoy != null)
            {
                // Builds the path of enclosing targets from the outermost target down, prefixed by
                // an empty part and "Project". For example, if this target's Target is named A
                // with no Target above it, the prefix is {"", "Project", "A"}.
                pathParts.Insert(0, targetEnvoy.Name.ToString());
                targetEnvoy = targetEnvoy.Target;
            }
            pathParts.Insert(0, "Project");
            pathParts.Insert(0, String.Empty);
            // If the name does not start with that prefix, the full name is searched as given.
            if (!qualifiedName.TryTrim(new QualifiedName(pathParts), out trimmedQualifiedName))
            {
                trimmedQualifiedName = qualifiedName;
            }
            Envoy envoy = FindChildItem(trimmedQualifiedName, Children);
            if(envoy != null)
            {
                envoy.BeginLoad(loadComplete, dispatcher);
            }
            else if (Target != null)
            {
                // A name not found here is passed up to the enclosing target, already trimmed.
                Target.BeginLoad(trimmedQualifiedName, loadComplete, dispatcher);
            }
            else if (loadComplete != null)
            {
                // When no target in the chain finds the name, the callback still runs, with a null
                // file and a null exception.
                loadComplete(null, null);
            }
        }

        /// <summary>
        /// Gets the current project file.
        /// </summary>
        public override SourceFile ReferencedFile { get { return Project.File; } }

        /// <summary>
        /// Exposes the root scope created by the TargetEnvoy for removal/addition
        /// </summary>
        public override RootScope RootScope { get { return _rootScope; } }

        /// <summary>
        /// The method that notifies of IMPORTS_SATISFIED signal
        /// </summary>
        public override void OnImportsSatisfied()
        {
            _rootScope = Host.CreateInstance<RootScope>();
            // Resolve failures in the root scope are handled by trying the embedded project
            // references.
            _rootScope.ResolveFailed += ResolveFailedHandler;
        }

        internal string FilterKeyword(string keyword)
        {
            var initializers = this.QueryService<ITargetedEnvoyInitialization>();
            foreach (var initializer in initializers)
            {
                keyword = initializer.FilterTargetedBindingKeyword(keyword);
            }
            return keyword;
        }

        internal void AddTargetedKeywords(Envoy item)
        {
            // On first use, the lists are seeded with the static keywords of the model whose type
            // matches this target's DocumentTypeIdentifier.
            EnsureTargetedKeywords();
            // Every item gets the complete accumulated add and remove lists for this target.
            item.UpdateBindingKeywords(_targetedAddKeywords, _targetedRemoveKeywords, true);
        }

        private void EnsureTargetedKeywords()
        {
            if (_targetedAddKeywords == null)
            {
                _targetedAddKeywords = new List<string>();
                _targetedRemoveKeywords = new List<string>();
                //Add any statically specified keywords for the current model
                var model = AvailableModelDefinitions.Where(current => string.Equals(current.Metadata.ModelDefinitionType, DocumentTypeIdentifier)).FirstOrDefault();
                if (model != null && model.Metadata.StaticTargetedKeywords != null)
                {
                    UpdateTargetedKeywords(model.Metadata.StaticTargetedKeywords, null);
                }
            }
        }

        internal void UpdateTargetedKeywords(IEnumerable<string> addKeywords, IEnumerable<string> removeKeywords)
        {
            if (addKeywords != null)
            {
                foreach (var keyword in addKeywords)
                {
                    // Each entry may hold several comma-separated keywords, and empty entries are
                    // dropped. For example, "a,,b" adds "a" and "b".
                    var keywords = keyword.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (keywords != null && keywords.Count() > 0)
                    {
                        foreach (var keywordToAdd in keywords)
                        {
                            // Duplicates are skipped, so each list holds each keyword once. A
                            // keyword can still appear in both the add list and the remove list.
                            if (!_targetedAddKeywords.Contains(keywordToAdd))
                                _targetedAddKeywords.Add(keywordToAdd);
                        }
                    }
                }
            }

            if (removeKeywords != null)
            {
                foreach (var keyword in removeKeywords)
                {
                    var keywords = keyword.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (keywords != null && keywords.Count() > 0)
                    {
                        foreach (var keywordToRemove in keywords)
                        {
                            if (!_targetedRemoveKeywords.Contains(keywordToRemove))
                                _targetedRemoveKeywords.Add(keywordToRemove);
                        }
                    }
                }
            }
        }

        private void ResolveFailedHandler(object sender, ResolveFailedEventArgs args)
        {
            var embeddedRefs = Children.OfType<EmbeddedProjectReference>();
            bool succeeded = false;
            // Stops at the first loader service, across all embedded references, that returns a
            // definition reference.
            foreach (var embeddedRef in embeddedRefs)
            {
                var services = embeddedRef.QueryService<ILoaderDefinitionService>();
                foreach (var service in services)
                {
                    var defRef = service.TryLoadComponent(args.Relation.Target);
                    if (defRef != null)
                    {
                        succeeded = true;
                        break;
                    }
                }
                if (succeeded)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Change the keywords that should be targeted when revising other files in this project
        /// </summary>
        /// <param name="addKeywords">The keyword/s to add</param>
        /// <param name="removeKeywords">The keyword/s to remove</param>
        public void ChangeTargetedKeywords(IEnumerable<string> addKeywords, IEnumerable<string> removeKeywords)
        {
            EnsureTargetedKeywords();
            UpdateTargetedKeywords(addKeywords, removeKeywords);
            // Unlike AddTargetedKeywords, this passes false and reapplies the lists to every envoy
            // descendant of the target.
            foreach (var child in GetDescendantsDepthFirst(null).OfType<Envoy>())
            {
                child.UpdateBindingKeywords(_targetedAddKeywords, _targetedRemoveKeywords, false);
            }
        }
    }

    /// <summary>
    /// Handles events for TargetEnvoy
    /// </summary>
    public class TargetEnvoyBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Execute the rule
        /// </summary>
        /// <param name="transactions">the list of transaction items</param>
        /// <param name="context">Current transaction context, which can be used to get the data model adapters</param>
        /// <returns>The result of executing the rule.</returns>
        [SuppressMessage("Microsoft.Design","CA1002:DoNotExposeGenericLists", Justification="TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            var statuses = new List<TransactionResultStatus>();

            statuses.Add(HandleNameChange(transactions, context));

            // The rule has a single status today; it is combined through GetEffectiveResult so
            // that more handlers can be added to the list.
            return context.TransactionHelper.GetEffectiveResult(statuses);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus HandleNameChange(List<TransactionItem> transactions, TransactionContext context)
        {
            // Only Name property changes on a TargetEnvoy are handled.
            var targetEnvoyNameChanges = from t in transactions.OfType<PropertyTransactionItem>()
                                         where t.TargetElement is TargetEnvoy && t.PropertyName == "Name"
                                         select t;

            foreach (var targetEnvoyName in targetEnvoyNameChanges)
            {
                var targetEnvoy = (TargetEnvoy)targetEnvoyName.TargetElement;
                if (targetEnvoy.Definition != null)
                {
                    // The definition and its namespace are kept named after the target, the same
                    // rule InitializationComplete sets up.
                    targetEnvoy.Definition.Name = targetEnvoy.Name;
                    var ns = targetEnvoy.Definition.Parent as Namespace;
                    if (ns != null)
                    {
                        ns.Name = targetEnvoy.Name;
                    }
                }
            }
            return TransactionResultStatus.Success;
        }
    }
}
