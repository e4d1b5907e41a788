using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.TextCode.Editor;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.TextCode.Text.AutoCompletion;
using NationalInstruments.Restricted.TextCode.Editor.Configuration.Internal;
using NationalInstruments.TextCode.Compiler;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Base class for Document that behaves as TextCode.
    /// </summary>
    public abstract class TextCodeDocument : DefinitionDocument
    {
        private TextCodeProjectItemInfo _textCodeProjectItemInfo;
        private TextCodeReferencedFileService _textCodeReferencedFileService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeDocument"/>.
        /// </summary>
        protected TextCodeDocument()
        {
            // Runs in the constructor, so the document never handles the undo and redo shortcut
            // keys itself.
            RemoveAllUndoRedoInputBindings();
        }

        /// <summary>
        /// Gets the <see cref="TextCodeDefinition"/> associated with the document.
        /// </summary>
        public TextCodeDefinition TextCodeDefinition => Envoy?.ReferenceDefinition as TextCodeDefinition;

        /// <summary>
        /// Gets the active TextCodeDocumentEditControl.
        /// </summary>
        public TextCodeDocumentEditControl ActiveTextCodeDocumentEditControl => ActiveEditControl as TextCodeDocumentEditControl;

        /// <summary>
        /// Document's project item info element.
        /// </summary>
        public TextCodeProjectItemInfo TextCodeProjectItemInfo
        {
            get
            {
                // The info is looked up once and cached. While Envoy is null the result stays null
                // and the lookup is tried again on the next get.
                if (_textCodeProjectItemInfo == null)
                {
                    if (Envoy != null)
                    {
                        // The cast throws if the first IProjectItemInfo service is not a
                        // TextCodeProjectItemInfo, and the result is null when there is no such
                        // service.
                        _textCodeProjectItemInfo = (TextCodeProjectItemInfo)Envoy.QueryService<IProjectItemInfo>().FirstOrDefault();
                    }
                }

                return _textCodeProjectItemInfo;
            }
        }

        /// <summary>
        /// Document's folder file service.
        /// </summary>
        public TextCodeReferencedFileService TextCodeReferencedFileService
        {
            get
            {
                if (_textCodeReferencedFileService == null)
                {
                    // Cached after the first get. Unlike TextCodeProjectItemInfo, this does not
                    // check Envoy for null.
                    _textCodeReferencedFileService = (TextCodeReferencedFileService)Envoy.GetReferencedFileService();
                }

                return _textCodeReferencedFileService;
            }
        }

        /// <summary>
        /// Remove all undo/redo command bindings from Document and its command hosting children.
        /// </summary>
        internal void RemoveAllUndoRedoInputBindings()
        {
            // Matching bindings are collected first and removed afterwards, because removing them
            // while enumerating InputBindings would change the collection during the walk.
            var conflictingInputBindings = new List<System.Windows.Input.InputBinding>();
            InputBindings.OfType<System.Windows.Input.InputBinding>().ForEach(ip =>
            {
                if (DocumentCommands.Undo == ip.Command || DocumentCommands.Redo == ip.Command)
                {
                    conflictingInputBindings.Add(ip);
                }
            });

            conflictingInputBindings.ForEach(cip =>
            {
                InputBindings.Remove(cip);
            });
        }

        /// <summary>
        /// Returns a list of text code document input bindings (used for unit testings).
        /// </summary>
        public IEnumerable<System.Windows.Input.InputBinding> TextCodeDocInputBindings
        {
           get
           {
               return this.InputBindings.OfType<System.Windows.Input.InputBinding>();
           }
        }

        /// <summary>
        /// Inserts highest priority commands at the top of the created command groups for the document.
        /// </summary>
        /// <param name="context">The command presentation context that is being added to.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);
            var vm = Host.GetTextCodeNodeDocumentViewModel();
            // The code command group is told whether an outlining provider exists; without a view
            // model or provider it gets false.
            var code = vm != null && vm.OutliningProvider != null;
            TextCodeConfiguration.AddCodeCommandGroup(context, code);
            TextCodeConfiguration.AddEditorCommandGroup(context);
            // Snippet commands are added only when there is a view model and the language service
            // provides a snippet provider. TextCodeDefinition must be non-null here.
            if (vm != null && TextCodeDefinition.LanguageServiceProvider.GetLanguageService<ITextCodeCodeSnippetProvider>() != null)
            {
                Host.GetTextCodeNodeDocumentViewModel().AddCodeSnippetCommands(context);
            }
        }

        /// <summary>
        /// Handles model changed event.
        /// </summary>
        /// <param name="modelElement">The model element that is raising the notifications.</param>
        /// <param name="propertyName">The property that the notification is for.</param>
        /// <param name="transactionItem">The associated <see cref="TransactionItem"/> for the notification, if one exists.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A change to IsModified also updates the display name, so the unsaved state shows in
            // the document title.
            if (propertyName == "IsModified")
            {
                OnDocumentDisplayNameChanged();
            }
        }

        /// <summary>
        /// Handles editor (i.e. diagram) removed event (note that multiple editor controls can exist for a given document).
        /// </summary>
        /// <param name="editControl">Editor control that is being removed.</param>
        protected override void OnEditorRemoved(DocumentEditControl editControl)
        {
            base.OnEditorRemoved(editControl);
            // Runs on every editor removal, not only the last one, so the collapsed regions are
            // saved again each time an editor closes.
            PersistDocumentData();
        }

        /// <summary>
        /// Indicates whether the document's editor controls can be closed.
        /// </summary>
        /// <param name="editors">The editors to close.</param>
        /// <param name="closeType">The method used to close the editor controls.</param>
        /// <returns>A <see cref="DocumentCloseEditorState"/> value indicating whether the editors can be closed, must be closed silently, or should be kept open.</returns>
        public override DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors, CloseType closeType)
        {
            // Closing is blocked only when every editor of the document is closing, the document
            // has unsaved changes and the model is running or reserved. Closing one of several
            // editors always goes to the base check.
            if (Editors.Count == editors.Count() && IsDirty && QueryRunningOrReserved())
            {
                NIMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, MocCommonStrings.Document_CannotCloseWithUnsavedChangesErrorFormat, DocumentName));
                return DocumentCloseEditorState.DoNotCloseEditor;
            }
            return base.CanCloseEditors(editors, closeType);
        }

        /// <summary>
        /// Queries if model is Running or Reserved.
        /// </summary>
        protected virtual bool QueryRunningOrReserved()
        {
            // With no execution service or no master executable, the model counts as idle and
            // closing is not blocked.
            var service = Envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            if (service?.MasterExecutable != null)
            {
                return !service.MasterExecutable.CurrentSimpleExecutionState.IsIdle();
            }

            return false;
        }

        /// <summary>
        /// Persists document related manager data.
        /// </summary>
        private void PersistDocumentData()
        {
            CacheUserDefinedCollapsibleRegions();
        }

        /// <summary>
        /// Stores collapsible region info within the UserSettingsManager on the document content.
        /// </summary>
        private void CacheUserDefinedCollapsibleRegions()
        {
            // Only a rooted envoy is persisted; an unrooted or missing envoy leaves the user
            // settings untouched.
            if (Envoy != null && Envoy.Rooted)
            {
                IUserSettingsManager settingsManager = Envoy.GetUserSettingsManager();
                if (settingsManager == null)
                {
                    return;
                }

                IActiveTransaction transaction = null;

                // A transaction is begun only when the manager allows it; otherwise the
                // transaction stays null, using(null) is a no-op, and the changes are made with no
                // transaction around them.
                if (settingsManager.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed)
                {
                    transaction = settingsManager.TransactionManager.BeginTransaction("Cache UserDefinedCollapsibleRegions info.", TransactionPurpose.ModelChange);
                }

                using (transaction)
                {
                    // Wipe the slate clean before caching the current active collapsed regions.
                    var userDefinedCollapsibleRegionManager = (settingsManager.GetUserSettings("UserDefinedCollapsibleRegionManager").FirstOrDefault()) as UserSetting;
                    // Commit happens only when a manager setting already exists; when there is
                    // none, the empty transaction is disposed without a commit.
                    if (userDefinedCollapsibleRegionManager != null)
                    {
                        // ToList takes a snapshot first, because Delete changes the Components
                        // collection that is being walked.
                        foreach (var setting in userDefinedCollapsibleRegionManager.Components.ToList())
                        {
                            setting.Delete();
                        }

                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                    }
                }

                // Each region is added in its own transaction, so a region added before a failure
                // is not lost with the ones after it.
                foreach (var userDefinedCollapsibleRegion in TextCodeDefinition.TextCodeContentDocument.UserDefinedRegions)
                {
                    transaction = null;
                    if (settingsManager.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed)
                    {
                        transaction = settingsManager.TransactionManager.BeginTransaction("Cache UserDefinedCollapsibleRegions info.", TransactionPurpose.ModelChange);
                    }

                    using (transaction)
                    {
                        // The same setting is read again for each region, so a manager created
                        // while handling the first region is reused by later regions instead of
                        // being created twice.
                        var collapsibleRegionManager = (settingsManager.GetUserSettings("UserDefinedCollapsibleRegionManager").FirstOrDefault()) as UserDefinedCollapsibleRegionManager;
                        if (collapsibleRegionManager == null)
                        {
                            collapsibleRegionManager = new UserDefinedCollapsibleRegionManager(Envoy);

                            // This is a new setting, set it so it can be promoted
                            settingsManager.SetUserSetting(collapsibleRegionManager);
                        }

                        // Now store the collapsible region setting within this UserSetting
                        collapsibleRegionManager.AddSetting(userDefinedCollapsibleRegion);

                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
        }
    }
}
