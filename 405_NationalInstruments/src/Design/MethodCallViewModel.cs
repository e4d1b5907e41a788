using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceView;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Restricted.Search.Plugins.UI.FindReplace;

using DiagramParameter = NationalInstruments.SourceModel.IDiagramParameter;
using SourceModel = NationalInstruments.SourceModel;
using SourceEnvoys = NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Model adapter for MethodCalls.
    /// </summary>
    public class MethodCallViewModel : NodeViewModel, IProvideNodeTargetName
    {
        /// <summary>
        /// The target currently observed through weak property-change events; it changes whenever
        /// the selected method call target changes.
        /// </summary>
        private INotifyPropertyChanged _targetObserver;

        #region Commands

        /// <summary>
        /// The FindAllInstances command.
        /// </summary>
        public static readonly ICommandEx FindAllInstancesCommand = new ShellRelayCommand(FindAllInstancesCommandExecuteHandler)
        {
            UniqueId = $"{NodeCommands.UniqueIdPrefix}FindAllInstances",
            PopupMenuParent = MenuPathCommands.RootMenu,
            LabelTitle = LocalizedStrings.MethodCallViewModelCommands_FindAllInstances,
        };

        private static void FindAllInstancesCommandExecuteHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            #pragma warning disable AvoidAsyncVoid
            // The command handler signature is synchronous, so the search task is started here and
            // not awaited.
            AsyncHelpers.IgnoreAwait(FindAllInstancesCommandExecuteHandlerAsync(parameter, host, site));
        }

        private static async Task FindAllInstancesCommandExecuteHandlerAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected method call is searched; a selection with none of them does
            // nothing.
            var selected = site.ActiveSelection.OfType<MethodCallViewModel>().FirstOrDefault();

            if (selected is null || selected.Target is null)
            {
                return;
            }

            var findProvider = site.GetFindProvider();
            var methodCall = selected.Model;
            // The options carry the active editor's id and the model's runtime type name, so the
            // search knows where it started and what kind of instance to look for.
            var sourceLocation = site.ActiveDocumentEditor.EditorInfo.UniqueId;
            var instanceType = methodCall.GetType().Name;
            var options = new FindInstanceOptions()
            {
                SourceLocation = sourceLocation,
                InstanceType = instanceType,
            };

            await findProvider.SearchReferencesAsync(methodCall.SelectedMethodCallTarget.AssociatedEnvoy, options);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallViewModel"/> class.
        /// </summary>
        /// <param name="node">The MethodCall for this view model.</param>
        public MethodCallViewModel(MethodCall node)
            : base(node)
        {
            // Subscribe to the initial target, because only a later SelectedMethodCallTarget
            // change would otherwise attach the observer.
            UpdateTargetNotificationManager();
        }

        #endregion
        #region public properties

        /// <summary>
        /// Gets the SourceModel MethodCall element.
        /// </summary>
        /// <value>The model.</value>
        public new MethodCall Model => (MethodCall)base.Model;

        /// <summary>
        /// Gets the selected target for this method call.
        /// </summary>
        /// <value>The target.</value>
        public IMethodCallTarget Target => Model.SelectedMethodCallTarget;

        /// <summary>
        /// Gets the file envoy for the method call target.
        /// </summary>
        private SourceModel.Envoys.Envoy TargetEnvoy => Target?.AssociatedEnvoy;

        /// <summary>
        /// Gets the command bindings for the element.
        /// </summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var b in base.CommandBindings)
                {
                    yield return b;
                }

                yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
            }
        }

        /// <summary>
        /// Gets RenderData for this ViewModel
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                return IconData;
            }
        }

        /// <summary>
        /// Gets the IconData for this view model.
        /// </summary>
        /// <value>The IconData.</value>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                return this.GetIconDataForMethodCall(this.GetTargetIcon());
            }
        }

        /// <summary>
        /// Gets or sets the observer for the Target to watch for changes that should update the view model.
        /// </summary>
        /// <value>The target observer.</value>
        protected INotifyPropertyChanged TargetObserver
        {
            get
            {
                return _targetObserver;
            }

            set
            {
                // Guarding on reference equality keeps the same listener from being removed and
                // re-added when the same target is assigned again.
                if (!ReferenceEquals(_targetObserver, value))
                {
                    if (_targetObserver != null)
                    {
                        // Detach from the old target first, so its changes no longer reach this
                        // view model after the switch.
                        PropertyChangedEventManager.RemoveListener(_targetObserver, this, string.Empty);
                    }

                    _targetObserver = value;

                    if (_targetObserver != null)
                    {
                        // An empty property name subscribes to changes of every property on the
                        // target.
                        PropertyChangedEventManager.AddListener(_targetObserver, this, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the target.
        /// </summary>
        public string TargetName => Model.Target.Last;
        #endregion
        #region Virtuals Overridden

        /// <summary>
        /// Notifies this instance about a change in its model. This method is
        /// typically called but not exclusively called by the
        /// <see cref="Element.ModelPropertyChanged"/> and when differencing is
        /// applied.
        /// </summary>
        /// <param name="modelElement">
        /// The model element whose state is changed.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property whose state is changed.
        /// </param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // These strings must match the model's property names exactly, or the change is
            // ignored.
            if (propertyName == "Target")
            {
                this.Reselect();
                this.NotifyPropertyChanged("TargetName");
            }
            else if (propertyName == "SelectedMethodCallTarget")
            {
                this.Reselect();
                // The selected target changed, so the observer must be moved to the new target
                // before listeners are told.
                UpdateTargetNotificationManager();
                this.NotifyPropertyChanged("SelectedMethodCallTarget");
                // The header text comes from the signature's provider for this view model, so it
                // is re-evaluated with the new target.
                this.NotifyPropertyChanged(nameof(HeaderTextVisible));
                InvalidateRender();
            }
            else if (propertyName == "Signature")
            {
                // Name and TargetName are both derived from the signature, so both are raised
                // together with a redraw.
                this.NotifyPropertyChanged("Name");
                this.NotifyPropertyChanged("TargetName");
                InvalidateRender();
            }
            else if (propertyName == "Icon")
            {
                this.InvalidateRender();
            }
        }

        /// <summary>
        /// Method to call OnPropertyChanged to synchronously fire Property Changed
        /// Events.
        /// </summary>
        /// <param name="name">Name of property that changed.</param>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);

            // An icon source change also changes the list view image and the context help visual.
            if (name == nameof(IconDataSource))
            {
                // Calling the base version raises the event without running this override's check
                // again.
                base.NotifyPropertyChanged(nameof(ListViewImage));
                // First() expects at least one context help visual service to be registered and
                // throws if there is none.
                QueryService<IContextHelpNodeVisualService>().First().NotifyContextHelpVisualUpdated(View);
            }
        }

        /// <summary>
        /// Gets the mode key.
        /// </summary>
        protected override string ModeKey => Model.Target.GetUniqueIdForModesPaletteItem();

        private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a double-click whose original source is the node's own visual opens the target;
            // clicks that start on other elements are ignored.
            if (Equals(e.OriginalSource, View.Visual))
            {
                EditTarget();
            }
        }

        /// <summary>
        /// Edits the target.
        /// </summary>
        public void EditTarget()
        {
            // No preferred editor type is passed.
            EditTarget(null);
        }

        /// <summary>
        /// Edits the target using the desired editor type.
        /// </summary>
        public virtual void EditTarget(Type desiredEditorType)
        {
            // Nothing is opened when there is no target or the target has no envoy.
            if (Target != null)
            {
                var targetEnvoy = TargetEnvoy;
                if (targetEnvoy != null)
                {
                    var parameter = new EditDocumentInfo
                    {
                        ActivateExistingMode = ActivateExistingMode.ActivateAny,
                        EditorType = desiredEditorType,
                    };

                    targetEnvoy.Edit(parameter);
                }
            }
        }

        /// <summary>
        /// Updates the target notification manager.
        /// </summary>
        private void UpdateTargetNotificationManager()
        {
            // A target that does not implement INotifyPropertyChanged gives null, which only
            // detaches the previous listener.
            TargetObserver = Target as INotifyPropertyChanged;
        }

        /// <summary>
        /// Determines whether the ViewModel has all the necessary information to draw its icon
        /// </summary>
        public bool IsIconReady()
        {
            // The icon is ready only when the target, the model and the target's icon for the
            // model's template are all present.
            return Target != null && Model != null &&
                   Target.GetIcon(Model.Template) != null;
        }

        /// <summary>
        /// Gets a value indicating whether a text header should be displayed in the ListView.
        /// </summary>
        public bool HeaderTextVisible
        {
            get
            {
                var headerTextProvider = this.Model.Signature.GetDescriptiveListViewHeaderTextProvider(this);
                var signatureText = headerTextProvider.DescriptiveListViewHeaderText;
                // The header is shown only when the descriptive text is neither null nor empty.
                return !string.IsNullOrEmpty(signatureText);
            }
        }

        /// <summary>
        /// Gets the short, single line name of the element.
        /// </summary>
        public override string Name
        {
            get
            {
                string className = this.Model.Signature.GetDescriptiveListViewHeaderTextProvider(this).DescriptiveListViewHeaderText;
                // An empty descriptive header falls back to the base name.
                return string.IsNullOrEmpty(className) ? base.Name : className;
            }
        }

        /// <summary>
        /// Gets whether the template of the method can be changed.
        /// </summary>
        public override bool CanChangeTemplate
        {
            get
            {
                // The template can be changed only while a target is selected.
                return Target != null;
            }
        }

        #endregion Virtuals Overridden

        #region IContextHelpable
        /// <summary>
        /// Handle setting our services from the derived class.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            // First call the base implementation.  This will prevent it from clearing
            // the context menu and making the last one we added useless.
            base.CreateContextHelpServices();
            // An empty help id is passed because GetHelpId below resolves it from the signature.
            SetService<IContextHelpInfoService>(new MethodCallContextHelpInfoService(this, String.Empty, true));
        }

        public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
            // First call the base implementation.  This will prevent it from clearing
            // the context menu and making the last one we added useless.
            base.CreateContextHelpServicesForTerminal(terminal);
            // The terminal must be a NodeTerminalViewModel; any other terminal type fails the
            // cast.
            terminal.SetService<IContextHelpInfoService>(new MethodCallTerminalContextHelpInfoService((NodeTerminalViewModel)terminal, true));
        }

        private sealed class MethodCallTerminalContextHelpInfoService : NodeTerminalContextHelpInfoService
        {
            private readonly NodeTerminalViewModel _viewModel;

            public MethodCallTerminalContextHelpInfoService(NodeTerminalViewModel viewModel, bool providesContextHelp)
                : base(viewModel, providesContextHelp)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Get a display name for the Context Help hostable object.
            /// </summary>
            /// <value>The display name.</value>
            public override string ContextHelpDisplayName => ((ElementViewModel)ViewModel.ParentViewModel).Element.Documentation.InstanceName;
            
            /// <summary>
            /// Gets a help ID from whichever object this service is attached to.
            /// </summary>
            /// <returns>A help ID, or null if no help ID could be retrieved.</returns>
            public override string GetHelpId()
            {
                // The terminal's node is expected to be a MethodCall.
                var methodCall = (MethodCall)_viewModel.Node;
                // A missing help id provider leaves helpId null, which falls back to the base help
                // id.
                string helpId = methodCall.Signature.GetMethodCallHelpIdProvider(methodCall.Host, _viewModel.ParentViewModel)?.GetMethodCallTerminalHelpId(_viewModel.Terminal.TerminalIdentifier);

                return !string.IsNullOrEmpty(helpId) ? helpId : base.GetHelpId();
            }

            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                var methodCall = (MethodCall)_viewModel.Node; ;
                return GetTerminalUserCreatedDocumentationAsync(methodCall, _viewModel.Terminal, type);
            }

            private async Task<string> GetTerminalUserCreatedDocumentationAsync(MethodCall methodCall, SourceModel.Terminal terminal, string type)
            {
                // Without a target or its envoy there is no user documentation, and the method
                // returns null.
                if (methodCall.SelectedMethodCallTarget is not null && methodCall.SelectedMethodCallTarget.AssociatedEnvoy is not null)
                { 
                    var envoy = methodCall.SelectedMethodCallTarget.AssociatedEnvoy;
                    // The envoy stays loaded only for the lifetime of this using block.
                    using (await envoy.LoadAsync())
                    {
                        if (envoy.ReferenceElement is not null)
                        {
                            // The reference element is walked under a read lock so the model does
                            // not change during the search.
                            using (envoy.ReferenceElement.AcquireModelReadLock())
                            {
                                // Parameters are matched by name against the terminal's
                                // description; with duplicate names the first one found
                                // breadth-first wins.
                                var diagramParameter = envoy.ReferenceElement.GetDescendantsBreadthFirst(t => true).OfType<DiagramParameter>().FirstOrDefault(item => Equals(item.Name, terminal.Description));
                                // A terminal with no matching parameter gives null.
                                return diagramParameter is not null ? UserCreatedDocumentation.GetDocumentationForHelpType((Element)diagramParameter, type) : null;
                            }
                        }
                    }
                }

                return null;
            }
        }

        private sealed class MethodCallContextHelpInfoService : NodeContextHelpInfoService
        {
            private readonly MethodCallViewModel _viewModel;

            public MethodCallContextHelpInfoService(MethodCallViewModel viewModel, string helpId, bool providesContextHelp)
                : base(viewModel, helpId, string.Empty, providesContextHelp)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Get a display name for the Context Help hostable object.
            /// </summary>
            /// <value>The display name.</value>
            public override string ContextHelpDisplayName
            {
                get => _viewModel.Element.Documentation.InstanceName;
                // Assignments are ignored, so the display name always comes from the element's
                // documentation.
                protected set { }   // ignore set
            }

            /// <summary>
            /// Gets a help id from the list view, give the specific visualService associated with a mouse position in the listview.
            /// </summary>
            protected override string GetHelpIdFromListView(PlatformVisual view, NodeListViewControl listView, UIPosition mousePosition)
            {
                // A hit outside any terminal gives null and the node-level help id is used
                // instead.
                var terminal = listView.HitTestTerminal(mousePosition) as TerminalViewModel;

                string helpId = null;
                if (terminal is not null)
                {
                    // The terminal's own help service is asked first, so terminal help wins over
                    // node help.
                    helpId = terminal.QueryService<IContextHelpInfoService>().FirstOrDefault()?.GetHelpId();
                }

                return !string.IsNullOrEmpty(helpId) ? helpId : base.GetHelpIdFromListView(view, listView, mousePosition);
            }

            /// <summary>
            /// Gets a help id from whichever object this service is attached to.
            /// </summary>
            public override string GetHelpId()
            {
                // A null provider or an empty id falls back to the base help id.
                var helpId = _viewModel.Model.Signature.GetMethodCallHelpIdProvider(_viewModel.Model.Host, _viewModel)?.MethodCallHelpId;

                return !string.IsNullOrEmpty(helpId) ? helpId : base.GetHelpId();
            }

            /// <summary>
            /// Retrieves any user created documentation for the requested type.
            /// </summary>
            /// <param name="type">Expected to be HelpType.Summary or HelpType.Detailed.</param>
            /// <param name="mousePosition">The mouse position the help was requested at.</param>
            /// <returns>Returns the found text or null if there is no such documentation.</returns>
            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                return GetSourceFileReferenceDocumentationAsync(type);
            }

            private async Task<string> GetSourceFileReferenceDocumentationAsync(string type)
            {
                var targetEnvoy = _viewModel.Target?.AssociatedEnvoy;
                if (targetEnvoy is not null)
                {
                    // The target is loaded so its reference element's user documentation can be
                    // read.
                    using (await targetEnvoy.LoadAsync())
                    {
                        if (targetEnvoy.ReferenceElement is not null)
                        {
                            using (targetEnvoy.ReferenceElement.AcquireModelReadLock())
                            {
                                return UserCreatedDocumentation.GetDocumentationForHelpType(targetEnvoy.ReferenceElement, type);
                            }
                        }
                    }
                }

                return null;
            }
        }

        #endregion

        #region IProvideNodeTargetName Implementation
        /// <summary>
        /// Gets the name of the target that this node represents, or an empty string if the target could not be hashed or if no target is available.
        /// </summary>
        public string TargetNameForLogging
        {
            get
            {
                // Empty is returned when no name can be found.
                var targetName = string.Empty;
                if (Target != null)
                {
                    var targetEnvoy = Target.AssociatedEnvoy;
                    if (targetEnvoy != null)
                    {
                        // Only a hash of the relative dependency name is logged, with its
                        // extension kept readable.
                        targetName = targetEnvoy.MakeRelativeDependencyName().ToUserVisibleString().GetHashedFileNameWithReadableExtension();
                    }
                }

                // When there is no envoy or the hash came back empty, the model's own target name
                // is hashed instead.
                if (string.IsNullOrEmpty(targetName))
                {
                    // An empty model target leaves the result empty.
                    if (!Model.Target.IsEmpty)
                    {
                        targetName = Model.Target.ToUserVisibleString().GetHashedFileNameWithReadableExtension();
                    }
                }

                return targetName;
            }
        }

        /// <summary>
        /// Gets whether the user defined this target or the target is a part of LabVIEW.
        /// </summary>
        public bool IsUserDefinedTarget
        {
            get
            {
                // A method call with no target is counted as user defined.
                if (Target == null)
                {
                    return true;
                }

                return !Target.AssociatedEnvoy.IsAssociatedWithByReferenceRoot();
            }
        }
        #endregion IProvideNodeTargetName Implementation
    }
}
