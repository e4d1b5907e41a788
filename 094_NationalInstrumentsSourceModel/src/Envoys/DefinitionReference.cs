using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Resources;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Base class for a project item reference that determines the definition node contained in the project.
    /// </summary>
    public abstract class DefinitionReference : Envoy
    {
        /// <summary>
        /// Creates a new definition reference.
        /// </summary>
        internal DefinitionReference()
        {
            // The constructor is internal to prevent direct creation by users.
        }

        /// <summary>
        /// Gets all model definition where the types categories are the extension of the source file.
        /// </summary>
        [ImportMany(RequiredCreationPolicy = CreationPolicy.NonShared)]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<Definition, IModelDefinitionMetadataView>> AvailableModelDefinitions { get; set; }

        /// <summary>
        /// Gets the file represented by this reference, loading it if necessary.
        /// </summary>
        public abstract SourceFile ReferencedFile { get; }

        /// <summary>
        /// Holds the root definition this reference points at; set either during new initialization
        /// or when revalidated.
        /// </summary>
        private Definition _definition;

		/// <inheritdoc/>
        public override Definition Definition
        {
            get { return _definition; }
        }

        private string _overridingModelDefinitionType;

		/// <inheritdoc/>
		public override string OverridingModelDefinitionType
		{
			get { return _overridingModelDefinitionType; }
		}

        internal void SetOverridingModelDefinitionType(string overridingModelDefinitionType)
        {
            _overridingModelDefinitionType = overridingModelDefinitionType;
        }

		/// <summary>
		/// Update the reference with the definition type.
		/// </summary>
		/// <param name="definition">Definition to update the reference with.</param>
		protected void UpdateDefinition(Definition definition)
		{
			_definition = definition;
			// The overriding type follows the new definition, so any earlier override is replaced.
			_overridingModelDefinitionType = _definition.OverridingModelDefinitionType;
		}

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal Definition InitializeNew(string modelDefinitionType, string editorID, QualifiedName name)
        {
            if (!string.IsNullOrEmpty(editorID))
            {
                AddBindingKeywords(editorID, true);
            }

            if (Target != null)
            {
                Target.AddTargetedKeywords(this);
            }

            var transactionManager = ReferencedFile.TransactionManager;
            // When the referenced file is the project file itself, no new transaction is begun,
            // since one is already expected to be open there.
            if (ReferencedFile == this.Project.File)
            {   // Don't want to worry about the transaction when already in one
                transactionManager = null;
            }

            using (var envoyResult = transactionManager.CheckNullBeginTransaction("Initialize New Source File", TransactionPurpose.NonUser))
            {
                // The loop runs again whenever an initializer redirects to another designer type,
                // so each pass starts from the new type.
                bool startOver = true;
                var initializersUsed = new List<IInitializeProjectItem>();
                IList<string> bindingKeywordsToAdd = new List<string>();
                IList<string> bindingKeywordsToRemove = new List<string>();

                AddEnvoyKeywords();

                while (startOver)
                {
                    startOver = false;
                    DocumentTypeIdentifier = modelDefinitionType;
                    // Initializers already used are left out, so a restart never calls the same
                    // service twice and the loop ends once none redirect.
                    var initServices = this.QueryService<IInitializeProjectItem>().Where(service => !initializersUsed.Contains(service));
                    var initResult = InitializeProjectItemResult.DoDefaultInitialization;
                    if (initServices != null && initServices.Count() > 0)
                    {
                        // Complete holds only while every initializer reports Complete; any other
                        // result from one of them replaces it.
                        initResult = InitializeProjectItemResult.Complete;
                        foreach (IInitializeProjectItem initService in initServices)
                        {
                            // Project may need to clear this out
                            this.Project.DoInitialInitialization(modelDefinitionType, initService);
                            string initDesignerType = string.Empty;
                            InitializeProjectItemResult thisInitResult = initService.InitializeItem(
                                ref initDesignerType,
                                ref bindingKeywordsToAdd,
                                ref bindingKeywordsToRemove);
                            initializersUsed.Add(initService);
                            if (thisInitResult != InitializeProjectItemResult.Complete)
                            {
                                initResult = thisInitResult;
                            }

                            // A non-empty designer type turns the current type into the editor ID
                            // and makes the new type the model definition type for the next pass.
                            if (!string.IsNullOrEmpty(initDesignerType))
                            {
                                editorID = modelDefinitionType;
                                modelDefinitionType = initDesignerType;

                                AddBindingKeywords(editorID, false);
                                startOver = true;
                                // The remaining initializers are skipped here; they get their turn
                                // on the next pass under the new type.
                                break;
                            }
                        }
                    }

                    if (!startOver)
                    {
                        if (initResult == InitializeProjectItemResult.DoDefaultInitialization)
                        {
                            // This is the step to default initialize the item.
                            var definitionToUse = AvailableModelDefinitions.Where(
                                current => string.Equals(current.Metadata.ModelDefinitionType, DocumentTypeIdentifier)).FirstOrDefault();
                            // If no exported definition matches the type, no definition is created
                            // and the method returns null.
                            if (definitionToUse != null)
                            {
                                _definition = definitionToUse.Value;
                                // The new definition is wrapped in a namespace first named after
                                // the project; the embedded subclass renames it to the reference
                                // name once initialization completes.
                                Namespace modelNamespace = new Namespace() { Name = Project.Name };
                                modelNamespace.Definitions.Add(_definition);
                                ReferencedFile.Namespaces.Add(modelNamespace);

                                if (definitionToUse.Metadata.StaticBindingKeywords != null)
                                {
                                    foreach (string bindingKeyword in definitionToUse.Metadata.StaticBindingKeywords)
                                    {
                                        AddBindingKeywords(bindingKeyword, false);
                                    }
                                }
                            }
                        }

                        // update the binding keywords in case they were set in InitializeItem
                        UpdateBindingKeywords(bindingKeywordsToAdd, bindingKeywordsToRemove, false);

                        // We need to prime some data in the host project for post-initialization support, for the binding update to work, etc.
                        PrepImmediateServices();

                        // Runs after the definition exists, because it writes the editor ID onto
                        // the file's main definition.
                        if (!string.IsNullOrEmpty(editorID))
                        {
                            _overridingModelDefinitionType = editorID;
                            ReferencedFile.MainDefinition.OverridingModelDefinitionType = editorID;
                        }
                    }
                }

                // A requested name is made unique in the project storage before it is applied.
                if (name != null && name != Name)
                {
                    Name = new QualifiedName(Project.GetUniqueStorageName(name.ToString()));
                }

                // With no name at all, the item falls back to a unique untitled document name.
                if (Name == null || string.IsNullOrEmpty(Name.ToString()))
                {
                    Name = new QualifiedName(Project.GetUniqueStorageName(FileStorageManager.UntitledDocument));
                }

                // Initializers are finalized only after naming, so they see the final name.
                foreach (var initService in initializersUsed)
                {
                    initService.FinalizeInitialization();
                }

                envoyResult.CheckNullCommit();
            }

            // Discard here so that the transaction is no longer hanging around after this point.
            ReferencedFile.TransactionManager.DiscardAllTransactions();

            InitializationComplete();

            return _definition;
        }

        /// <inheritdoc/>
        internal override void AddEnvoyKeywords()
        {
            base.AddEnvoyKeywords();

            AddBindingKeywords("DefinitionReference", false);
        }

        /// <summary>
        /// Called after InitializeNew has completed.
        /// </summary>
        internal virtual void InitializationComplete() { }
    }
}
