using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// View model for target selection
    /// </summary>
    public class TargetSelectorViewModel : ViewModelBase, IModelObserver
    {
        /// <summary>
        /// Set together with _document; DetachCurrentDocumentEditor clears both.
        /// </summary>
        private DocumentEditor _documentEditor;
        private Document _document;
        private int _numberOfTargets;

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal TargetSelectorViewModel()
        {
            Targets = new ObservableCollection<TargetInformation>();
        }

        /// <summary>
        /// A selector whose targets are those <paramref name="targetSource"/> lists (a dialog's choice of target, with no
        /// document editor).
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="targetSource">The targets to choose from.</param>
        public TargetSelectorViewModel(NationalInstruments.Composition.ICompositionHost host, SelectableTargetSource targetSource)
            : this()
        {
            _targetSource = targetSource;
        }

        private readonly SelectableTargetSource _targetSource;

        /// <summary>
        /// Gets the command the selector's combo box executes with the chosen <see cref="TargetInformation"/>: it switches
        /// the document to that target.
        /// </summary>
        public static ShellRelayCommand SelectedTarget => TargetSelectorControl.SelectedTarget;

        /// <summary>
        /// Gets the choices of the selector (its <see cref="Targets"/>).
        /// </summary>
        /// <returns>The target choices.</returns>
        public IEnumerable<ChoiceCommandParameterChoice> GenerateTargetChoices()
        {
            return Targets.ToList();
        }

        /// <summary>
        /// Gets or sets the DocumentEditor.
        /// </summary>
        internal DocumentEditor DocumentEditor
        {
            get { return _documentEditor; }
            set { UpdateDocumentEditor(value); }
        }

        /// <summary>
        /// Always detaches the current editor first, so observers and weak listeners never pile up
        /// when the editor is replaced.
        /// </summary>
        private void UpdateDocumentEditor(DocumentEditor documentEditor)
        {
            // Reset targets
            DetachCurrentDocumentEditor();

            _documentEditor = documentEditor;
            if (_documentEditor != null)
            {
                _document = _documentEditor.Document;
                Project project = _document.DocumentManager.ActiveProject;
                if (project != null)
                {
                    IModelNotificationManager observer = project.GetModelNotificationManager();
                    if (observer != null)
                    {
                        // Observes the project with no specific element, so NumberOfTargets
                        // follows target additions and removals across the project.
                        observer.AddObserver(null, this);
                    }
                    // Counting starts here; afterwards it is adjusted by ComponentAdded and
                    // ComponentRemoved.
                    NumberOfTargets = project.GetTargets(true).Count;
                }
                //add a weak ref listener
                WeakEventManagerBase<Envoy, LinkedEnvoysChangedEventManager>.AddListener(_document.Envoy, this);
            }
        }

        private void DetachCurrentDocumentEditor()
        {
            if (_document != null)
            {
                // Uses the active project at detach time, which must be the same project that was
                // observed at attach time for the removal to match.
                Project project = _document.DocumentManager.ActiveProject;
                if (project != null)
                {
                    IModelNotificationManager observer = project.GetModelNotificationManager();
                    if (observer != null)
                    {
                        observer.RemoveObserver(null, this);
                    }
                }
                WeakEventManagerBase<Envoy, LinkedEnvoysChangedEventManager>.RemoveListener(_document.Envoy, this);
            }
            _document = null;
            _documentEditor = null;
        }

        /// <summary>
        /// Gets the number of targets in the active project.
        /// </summary>
        public int NumberOfTargets 
        {
            get { return _numberOfTargets; }
            private set
            {
                _numberOfTargets = value;
                // Notifies ShowTargetSelector because it depends on this count. NumberOfTargets
                // itself raises no notification.
                NotifyPropertyChanged("ShowTargetSelector");
            }
        }

        /// <summary>
        /// Gets or sets the selected target's name.
        /// </summary>
        public string SelectedTargetName { get; private set;}

        /// <summary>
        /// Gets a value indicating whether the control visibility state restriction indicates that the target selector should be displayed.
        /// </summary>
        public bool ShowTargetSelector
        {
            get
            {
                // Throws if no editor is attached; bindings are expected to read this only while a
                // document editor is set.
                var toolBar = _documentEditor.ToolBar.ViewModel as DocumentToolBarViewModel;
                // Shown only when the toolbar allows it and there are at least two targets; for
                // example, a count of 1 hides it.
                return toolBar == null ? false : toolBar.ShowTargetSelector && NumberOfTargets > 1;
            }
        }

        /// <summary>
        /// Gets the list of targets.
        /// </summary>
        public ObservableCollection<TargetInformation> Targets { get; private set; }

        /// <summary>
        /// Update the target to new.
        /// </summary>
        /// <param name="targetName">New target.</param>
        public Task SwitchTargetAsync(string targetName)
        {
            return SwitchTargetAsync(targetName, true);
        }

        /// <summary>
        /// Update the target to new.
        /// </summary>
        /// <param name="targetName">New target.</param>
        /// <param name="useSameTab">Whether the document of the new target replaces this one in its tab (else it opens
        /// in a tab of its own).</param>
        public async Task SwitchTargetAsync(string targetName, bool useSameTab)
        {
            // Does nothing with no targets, an unknown name, or the name already selected.
            if (Targets.Any() && targetName != SelectedTargetName)
            {
                foreach (TargetInformation targetInfo in Targets)
                {
                    if (targetInfo.Label == targetName)
                    {
                        string currentTarget = SelectedTargetName;
                        // This will update the combobox label immediately so that the mouse
                        // click doesn't cause a weird redraw
                        SelectedTargetName = targetInfo.Label;
                        // Disabled during the load so a second switch cannot start. The inner
                        // finally re-enables it on every path.
                        View.AsFrameworkElement.IsEnabled = false;
                        ILockedSourceFile lsf = null;
                        try
                        {
                            try
                            {
                                var loadOptions = new EnvoyLoadOptions {OpenPriority = AsyncTaskPriority.AboveNormal};
                                // ConfigureAwait(true) resumes on the UI thread, which the view
                                // and the document switch below require.
                                lsf = await targetInfo.DocumentEnvoy.LoadAsync(loadOptions).ConfigureAwait(true);
                            }
                            catch (EnvoyLoadException)
                            {
                                // The tooltip has information about why the loading failed.
                                SelectedTargetName = currentTarget;
                                // On load failure the previous label is restored and the document
                                // is not switched.
                                return;
                            }
                            finally
                            {
                                View.AsFrameworkElement.IsEnabled = true;
                            }
                            // The locked source file from LoadAsync is held until after binding
                            // and the switch. It is disposed in the outer finally on every path.
                            var newDoc = _document.DocumentManager.BindDocument(targetInfo.DocumentEnvoy);
                            var site = DocumentEditSite.GetEditSite(_documentEditor.ToolBar);
                            if (!useSameTab && newDoc != null)
                            {
                                _document.DocumentManager.EditDocument(newDoc, true);
                                SelectedTargetName = currentTarget;
                                return;
                            }
                            if (site != null && newDoc!=null)
                            {
                                site.SwitchToLinkedDocument(newDoc);
                                SelectedTargetName = targetInfo.Label;
                                return;
                            }
                        }
                        finally
                        {
                            DisposableHelpers.DisposeIfNotNull(lsf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the available targets.
        /// </summary>
        public void UpdateTargets()
        {
            if (_targetSource != null)
            {
                Targets.Clear();
                Targets.AddRange(_targetSource.GetTargetEnvoys().Select(envoy => new TargetInformation(this, envoy, true)).OrderBy(x => x.Label));
                NumberOfTargets = Targets.Count;
            }
            else if (_document != null)
            {
                UpdateTargets(_document.Envoy);
            }
        }

        /// <summary>
        /// Call when there are possibly new targets.  Will ignore all events on those envoys that aren't the envoys
        /// we are looking for.
        /// </summary>
        /// <param name="envoy"></param>
        public void UpdateTargets(Envoy envoy)
        {
            // This reads _document before any null check, so it throws if no document is attached.
            Envoy documentEnvoy = _document.Envoy;
            Project project = documentEnvoy.Project;
            if (envoy == null || !envoy.Rooted || envoy.Project.IsClosing)
            {
                return;
            }
            IEnumerable<Envoy> linkedEnvoys = project.GetLinkedEnvoys(documentEnvoy.LinkId);

            // Events for envoys outside this document's linked set or their ancestor scopes are
            // ignored, so unrelated renames do not rebuild the list.
            if (!linkedEnvoys.Any(linkedEnvoy => linkedEnvoy == envoy || linkedEnvoy.GetAncestorScopes().Any(e => e.Envoy == envoy)))
            {
                return;
            }

            // Cleared even when no reference definition exists, leaving an empty list with an
            // empty name.
            Targets.Clear();
            var defaultTargets = new List<TargetInformation>();
            TargetInformation currentTargetInformation = null;
            // We don't have a way to ask the reference definition about the target it represents.  They will still
            // see the next to display the incorrect target if they switch the target for the referenced file.
            // For now we can check to see if its NullTarget (the reference definition is the null flavor), or if the reference 
            // definition has an owning typed scope (which means its part of another by reference hierarchy).  
            // This doesn't guarantee the reference definition has been rendered, but at this point in the UI it would 
            // be because the reference definition has to render in order to list the envoys.
            if (_document.Envoy.ReferenceDefinition != null)
            {
                foreach (var linkedEnvoy in linkedEnvoys)
                {
                    var targetEnvoy = linkedEnvoy.GetOwningTargetScope();
                    // Keeps only real, non-null, unmirrored target scopes.
                    if (targetEnvoy != null && !targetEnvoy.Envoy.IsNullTargetOrUnderNullTarget() && linkedEnvoy.GetOwningTrueTargetScope() != null && targetEnvoy.MirroredScope == null)
                    {
                        bool hidden = false;
                        foreach (var nameProvider in linkedEnvoy.QueryService<IProvideNameScopingInfo>())
                        {
                            // Any provider that reports the scope hidden excludes the target.
                            hidden |= nameProvider.IsTargetScopeHidden;
                        }
                        if (!hidden)
                        {
                            defaultTargets.Add(new TargetInformation(this, linkedEnvoy));
                            if (linkedEnvoy == documentEnvoy)
                            {
                                currentTargetInformation = defaultTargets.Last();
                            }
                        }
                    }
                }

                // Sorted by label; the current target is recorded before sorting, so its position
                // does not matter.
                Targets.AddRange(defaultTargets.OrderBy(x => x.Label));
                if (currentTargetInformation != null)
                {
                    SelectedTargetName = currentTargetInformation.Label;
                }
                else
                {
                    //We need to see this display name.  This can happen if they are switching their target in a null definition file
                    //and it is one of the targets in the heirarchy.  Using GetScopingName we should be able to calculate the best name.
                    var nameProvider = _document.Envoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault();
                    // Falls back to the provider's display name, or empty when there is none.
                    SelectedTargetName = nameProvider != null ? nameProvider.TargetScopeDisplayName : string.Empty;
                }
            }
            else
            {
                SelectedTargetName = string.Empty;
            }

            NotifyPropertyChanged("ShowTargetSelector");
            if (View.Visual != null)
            {
                UpdateViewChoices();
            }
        }

        /// <summary>
        /// Hands the targets to the view: the selector control, or the tool bar's combo box that
        /// <see cref="TargetSelectorFactory"/> binds this view model to.
        /// </summary>
        private void UpdateViewChoices()
        {
            var control = View.AsType<TargetSelectorControl>();
            if (control != null)
            {
                control.UpdateChoices();
            }
            else if (View.AsType<ShellComboBox>()?.CommandParameter is ChoiceCommandParameter choices)
            {
                choices.Choices = Targets;
            }
        }

        /// <summary>
        /// Handle weak events
        /// </summary>
        /// <param name="managerType">The type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        /// <returns></returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(LinkedEnvoysChangedEventManager))
            {
                // Any linked-envoys change rebuilds from the document's own envoy, ignoring the
                // sender.
                UpdateTargets();
            }
            return base.ReceiveWeakEvent(managerType, sender, e);
        }
        #region IModelObserver Members

        /// <summary>
        /// The method that is called when an observable property on the model is changed.
        /// </summary>
        /// <param name="modelElement">The model element that was changed.</param>
        /// <param name="propertyName">The name of the property that was changed.</param>
        /// <param name="transactionItem">If a transaction is active this is a pointer to the transaction item.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement.IsTargetScopingEnvoy())
            {
                //updating name will change the display name.
                if (propertyName == "Name" && _document != null)
                {
                    // Only renames of target scopes refresh the list. The transaction item's
                    // target must be an Envoy, or UpdateTargets returns early on null.
                    UpdateTargets(transactionItem.TargetElement as Envoy);
                }
            }
        }

        /// <summary>
        /// The method that is called when a child element is added to the model.
        /// </summary>
        /// <param name="owner">The element to whom the new component belongs.</param>
        /// <param name="newComponent">The element that was added to the model.</param>
        /// <param name="insertedAtIndex">The index where the element was inserted in the children collection.</param>
        /// <param name="transactionItem">If a transaction is active this is a pointer to the transaction item.</param>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            //when a new target is added update the combobox
            if (newComponent.IsTargetScopingEnvoy())
            {
                // Adjusted incrementally; a recount happens only when the editor is attached
                // again.
                NumberOfTargets++;
            }
        }

        /// <summary>
        /// The method that is called when a child element is removed from the model.
        /// </summary>
        /// <param name="owner">The element to whom the new component belongs.</param>
        /// <param name="oldComponent">The element that was removed from the model.</param>
        /// <param name="transactionItem">If a transaction is active this is a pointer to the transaction item.</param>
        /// <remarks>If owner is null the value of oldComponent is the model root.</remarks>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            //when a target is removed update the combobox
            if (oldComponent.IsTargetScopingEnvoy())
            {
                NumberOfTargets--;
            }
        }

        /// <summary>
        /// The method is called when an element of the model has been detached from the model hierarchy.
        /// </summary>
        /// <param name="modelElement">The element that has been detached from the model hierarchy.</param>
        /// <returns><c>True</c> if the observer would like to continue to observe the model element, otherwise false.</returns>
        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }
        #endregion
    }
}
