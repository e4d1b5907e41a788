#pragma warning disable 1591 // 1591: Disable warning Missing XML comment for publicly visible type or member

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a <see cref="BasePropertyNode"/>.
    /// </summary>
    public class BasePropertyNodeViewModel : GrowNodeViewModel
    {
        private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:PropertyItemTerminal.";

        /// <summary>
        /// An action that changes a terminal's access to read.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToReadCommand = DocumentCommands.CreateShellCommand(_uniqueIdPrefix + "SetTerminalToRead", LocalizedStrings.PropertyNodeViewModel_ChangeToRead, typeof(BasePropertyNodeViewModel), null, null).WithUIType("button");

        /// <summary>
        /// An action that changes a terminal's access to write.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToWriteCommand = DocumentCommands.CreateShellCommand(_uniqueIdPrefix + "SetTerminalToWrite", LocalizedStrings.PropertyNodeViewModel_ChangeToWrite, typeof(BasePropertyNodeViewModel), null, null).WithUIType("button");

        /// <summary>
        /// An action that changes a terminal's access to reset.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToResetCommand = DocumentCommands.CreateShellCommand(_uniqueIdPrefix + "SetTerminalToReset", LocalizedStrings.PropertyNodeViewModel_ChangeToReset, typeof(BasePropertyNodeViewModel), null, null).WithUIType("button");

        /// <summary>
        /// An action that removes an item from the property node.
        /// </summary>
        public static readonly ICommandEx RemoveTerminalCommand = new ShellSelectionRelayCommand(HandleRemove, HandleCanRemove)
        {
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_RemoveTerminal,
            UniqueId = _uniqueIdPrefix + "RemoveTerminal",
            UIType = "button",
        };

        /// <summary>
        /// An action that inserts an item in the property node.
        /// </summary>
        public static readonly ICommandEx InsertTerminalCommand = new ShellSelectionRelayCommand(HandleInsert, HandleCanInsert)
        {
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_InsertTerminalBefore,
            UniqueId = _uniqueIdPrefix + "InsertTerminal",
            UIType = "button",
        };

        /// <summary>
        /// An action that toggles whether the property node should ignore errors inside it.
        /// </summary>
        public static readonly ICommandEx IgnoreErrorsInsideNodeCommand = new ShellSelectionRelayCommand(HandleIgnoreErrorsInsideNode, HandleCanIgnoreErrorsInsideNode)
        {
            UniqueId = _uniqueIdPrefix + "IgnoreErrorsInsideNode",
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_IgnoreErrorsInsideNode,
            PopupMenuParent = MenuPathCommands.RootMenu,
            UIType = "toggle",
        };

        /// <summary>
        /// An action that sets all items to write.
        /// </summary>
        public static readonly ICommandEx SetAllToWriteCommand = new ShellSelectionRelayCommand(HandleAllWrite, HandleCanAllWrite)
        {
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToWrite,
            UniqueId = _uniqueIdPrefix + "SetAllToWrite",
            UIType = "button",
        };

        /// <summary>
        /// An action that sets all items to read.
        /// </summary>
        public static readonly ICommandEx SetAllToReadCommand = new ShellSelectionRelayCommand(HandleAllRead, HandleCanAllRead)
        {
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToRead,
            UniqueId = _uniqueIdPrefix + "SetAllToReadCommand",
            UIType = "button",
        };

        /// <summary>
        /// An action that sets all items to reset.
        /// </summary>
        public static readonly ICommandEx SetAllToResetCommand = new ShellSelectionRelayCommand(HandleAllReset, HandleCanAllReset)
        {
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToReset,
            UniqueId = _uniqueIdPrefix + "SetAllToReset",
            UIType = "button",
        };

        /// <summary>
        /// An action that sets the node mode.
        /// </summary>
        public static readonly ICommandEx NodeModeHeaderCommand = new ShellSelectionRelayCommand(HandleNodeMode, CanExecuteNodeModeHeader)
        {
            UniqueId = "NodeMode",
            LabelTitle = LocalizedStrings.PropertyNodeViewModel_NodeMode,
            UIType = "comboBox"
        };

        private ObservableCollection<PropertyNodeFilterMenuItemViewModel> _filterMenuItems;
        private ObservableCollection<ActivePropertyModeViewModel> _activePropertyModes;
        private ActivePropertyModeViewModel _selectedActivePropertyMode;
        private ObservableCollection<SubItemViewModel> _subItems;
        private List<string> _selectedSubItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePropertyNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">The source model element</param>
        public BasePropertyNodeViewModel(BasePropertyNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Called when the view model is initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            // The base setup must run first because the filter menu and sub item modes read Model,
            // Host and the type assets.
            base.OnInitialized();
            UpdateFilterMenuItems();
            UpdateActivePropertyFromModel();
        }

        /// <summary>
        /// Gets the <see cref="BasePropertyNode"/> model element.
        /// </summary>
        public BasePropertyNode Model
        {
            get
            {
                return (BasePropertyNode)Element;
            }
        }

        /// <summary>
        /// Gets the help ID of the node.
        /// </summary>
        /// <returns>The help Id of the node</returns>
        internal string GetHelpId()
        {
            var assetProvider = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, Model.InstanceDataType);
            if (!string.IsNullOrEmpty(assetProvider.HelpId))
            {
                var domainName = string.IsNullOrEmpty(assetProvider.DomainName) ? Model.DomainName : assetProvider.DomainName;
                // A help ID that already starts with the domain is used as is, so the domain
                // prefix is never added twice.
                var fullFilterHelpId = assetProvider.HelpId.StartsWith(domainName) ? assetProvider.HelpId : NationalInstruments.ContextualHelp.HelpCommonHelpers.CreateFullHelpId(domainName, assetProvider.HelpId);
                return Model.PrefixHelpIdWithPropertyNode(fullFilterHelpId);
            }

            // Null makes the help service fall back to the base help ID.
            return null;
        }

        /// <summary>
        /// Gets the height of the header.
        /// </summary>
        public override double HeaderHeight
        {
            get
            {
                return Model.TopMargin;
            }
        }

        /// <summary>
        /// Gets the height of the list view's header (the model's; raised when the instance data type changes).
        /// </summary>
        public float ListViewHeaderHeight => Model.ListViewHeaderHeight;

        /// <inheritdoc />
        public override bool CanReorderListViewChunks
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override PlatformBrush ListViewBackgroundBrush => ViewModelImageData.ResolveBrush(this, "NodeBackground");

        /// <summary>
        /// Gets whether the header text should be shown.
        /// </summary>
        public bool HeaderTextVisible
        {
            get
            {
                return (bool)GetProperty<BasePropertyNode>(n => n.HasErrorTerminals);
            }
        }

        /// <inheritdoc />
        public override RenderDataCollection ListViewIconDataSource
        {
            get
            {
                return new NineGridData
                {
                    VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), WrenchIconResourcePath)
                }.AsRenderDataCollection();
            }
        }

        /// <summary>
        /// Gets whether the node is a placeholder.
        /// </summary>
        public bool IsPlaceholder
        {
            get
            {
                return Model.IsPlaceholder;
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (CommandBinding binding in base.CommandBindings)
                {
                    yield return binding;
                }

                yield return new CommandBinding(SetTerminalToReadCommand, HandleSetTerminalToRead, HandleCanSetTerminalToRead);
                yield return new CommandBinding(SetTerminalToWriteCommand, HandleSetTerminalToWrite, HandleCanSetTerminalToWrite);
                yield return new CommandBinding(SetTerminalToResetCommand, HandleSetTerminalToReset, HandleCanSetTerminalToReset);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            if (AllowConfigureReadWrite)
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(SetAllToReadCommand);
                    context.Add(SetAllToWriteCommand);
                    context.Add(SetAllToResetCommand);
                }
            }         
        }

        /// <summary>
        /// Gets whether the node terminal access can be configured.
        /// </summary>
        public virtual bool AllowConfigureReadWrite => true;

        /// <inheritdoc />
        protected override bool FilterTerminalForListView(NationalInstruments.SourceModel.Terminal terminal)
        {
            return terminal.Visible && terminal is PropertyItemTerminal;
        }

        private void HandleSetTerminalToRead(object sender, ExecutedRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                SetItemToRead(item);
            }
        }

        private static void HandleCanSetTerminalToRead(object sender, CanExecuteRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            var command = e.Parameter as ICommandParameter;
            e.CanExecute = item != null &&
                           item.Owner != null &&
                           item.PossibleActions.HasRead() &&
                           !IsReadOnlyNodeCommand(command);

            if (command != null && item != null)
            {
                // The entry is hidden for a terminal that already has this access, so the menu
                // only offers real changes.
                command.Visible = item.Action != NIFieldAccessPolicies.Read;
            }
        }

        /// <summary>
        /// Modifies the terminal in the property node to be ReadOnly.
        /// </summary>
        /// <param name="item"> The terminal to modify </param>
        public void SetItemToRead(PropertyItemTerminal item)
        {
            using (var transaction = TransactionManager.BeginTransaction("Change item direction"))
            {                
                // The check is repeated because this method is public and can be called without
                // the can-execute check.
                if (item.PossibleActions.HasRead())
                {
                    item.Action = NIFieldAccessPolicies.Read;
                }

                transaction.Commit();
            }
        }

        private void HandleSetTerminalToWrite(object sender, ExecutedRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                SetItemToWrite(item);
            }
        }

        private static void HandleCanSetTerminalToWrite(object sender, CanExecuteRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            var command = e.Parameter as ICommandParameter;
            e.CanExecute = item != null &&
                           item.Owner != null &&
                           item.PossibleActions.HasWrite() &&
                           !IsReadOnlyNodeCommand(command);

            if (command != null && item != null)
            {
                command.Visible = item.Action != NIFieldAccessPolicies.Write;
            }
        }

        /// <summary>
        /// Modifies the terminal in the property node to be WriteOnly.
        /// </summary>
        /// <param name="item"> The terminal to modify </param>
        public void SetItemToWrite(PropertyItemTerminal item)
        {
            using (var transaction = TransactionManager.BeginTransaction("Change item direction"))
            {              
                if (item.PossibleActions.HasWrite())
                {
                    item.Action = NIFieldAccessPolicies.Write;
                }

                transaction.Commit();
            }
        }

        private void HandleSetTerminalToReset(object sender, ExecutedRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                SetItemToReset(item);
            }
        }

        private static void HandleCanSetTerminalToReset(object sender, CanExecuteRoutedEventArgs e)
        {
            var item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            var command = e.Parameter as ICommandParameter;
            e.CanExecute = item != null &&
                           item.Owner != null &&
                           item.PossibleActions.HasReset() &&
                           !IsReadOnlyNodeCommand(command);

            if (command != null && item != null)
            {
                command.Visible = item.Action != NIFieldAccessPolicies.Reset;
            }
        }

        /// <summary>
        /// Modifies the terminal in the property node to be WriteOnlyAutoReset.
        /// </summary>
        /// <param name="item"> The terminal to modify </param>
        public void SetItemToReset(PropertyItemTerminal item)
        {
            using (var transaction = TransactionManager.BeginTransaction("Change item direction"))
            {              
                if (item.PossibleActions.HasReset())
                {
                    item.Action = NIFieldAccessPolicies.Reset;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// The handler for <see cref="RemoveTerminalCommand" />.
        /// </summary>
        /// <param name="parameter">The <see cref="ShellSelectionCommand.UniqueId"/> of the command to execute.</param>
        /// <param name="selection">The current selection of view models to execute the command against.</param>
        /// <param name="host">The host to use to retrieve services.</param>
        /// <param name="site">The service site of the <see cref="Microsoft.Practices.ServiceLocation.IServiceLocator"/>of the current document.</param>
        private static void HandleRemove(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var propertyNode = GetPropertyNodeViewModelFromSelection(selection);
            var item = parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null && propertyNode != null)
            {
                propertyNode.RemoveItem(item);
            }
        }

        /// <summary>
        /// The can-execute handler for <see cref="RemoveTerminalCommand" />.
        /// </summary>
        /// <param name="parameter">The <see cref="ShellSelectionCommand.UniqueId"/> of the command to execute.</param>
        /// <param name="selection">The current selection of view models to execute the command against.</param>
        /// <param name="host">The host to use to retrieve services.</param>
        /// <param name="site">The service site of the <see cref="Microsoft.Practices.ServiceLocator.IServiceLocator"/> of the current document.</param>
        private static bool HandleCanRemove(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }
            
            var propertyNode = GetPropertyNodeViewModelFromSelection(selection);
            var item = parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            return propertyNode != null && item != null && propertyNode.CanRemoveTerminal(item);
        }

        /// <summary>
        /// Determines whether <see cref="RemoveItem(PropertyItemTerminal)"/> can remove a specified item.
        /// </summary>
        /// <param name="terminal">The target item.</param>
        public bool CanRemoveTerminal(PropertyItemTerminal terminal)
        {
            // A connected terminal cannot be removed, and the node never shrinks below its minimum
            // chunk count; with a minimum of 1 and one chunk, removal is refused.
            return terminal != null && !terminal.Connected && Model.VerticalChunkCount > Model.MinimumVerticalChunkCount;
        }

        /// <summary>
        /// Removes the terminal from the property node.
        /// </summary>
        /// <param name="item">Item that will be removed.</param>
        public bool RemoveItem(PropertyItemTerminal item)
        {
            // Ensure we have something useful to work with
            Verifier.VerifyArgumentIsNotNull(item, "item");

            // Ensure that item can be removed
            if (!CanRemoveTerminal(item))
            {
                return false;
            }

            using (var transaction = TransactionManager.BeginTransaction("Remove item"))
            {
                // Invoke parent functionality
                var result = Model.DeleteVerticalChunk(Model.GetVerticalChunkIndexFromTerminalIndex(item.Index));
                // The height is recalculated inside the same transaction so undo restores the
                // chunk and the height together.
                Model.RecalculateNodeHeight();

                // Commit transaction
                transaction.Commit();
                return result;
            }
        }

        /// <summary>
        /// The handler for <see cref="InsertTerminalCommand" />.
        /// </summary>
        /// <param name="parameter">The <see cref="ShellSelectionCommand.UniqueId"/> of the command to execute.</param>
        /// <param name="selection">The current selection of view models to execute the command against.</param>
        /// <param name="host">The host to use to retrieve services.</param>
        /// <param name="site">The service site of the <see cref="Microsoft.Practices.ServiceLocation.IServiceLocator"/>of the current document.</param>
        private static void HandleInsert(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var propertyNode = GetPropertyNodeViewModelFromSelection(selection);
            var beforeThisTerminal = parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (beforeThisTerminal != null && propertyNode != null)
            {
                propertyNode.InsertItem(beforeThisTerminal);
            }
        }

        /// <summary>
        /// The can-execute handler for <see cref="InsertTerminalCommand" />.
        /// </summary>
        /// <param name="parameter">The <see cref="ShellSelectionCommand.UniqueId"/> of the command to execute.</param>
        /// <param name="selection">The current selection of view models to execute the command against.</param>
        /// <param name="host">The host to use to retrieve services.</param>
        /// <param name="site">The service site of the <see cref="Microsoft.Practices.ServiceLocator.IServiceLocator"/> of the current document.</param>
        private static bool HandleCanInsert(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the action when an item is inserted in the property node.
        /// </summary>
        protected virtual void OnInsertItem(int positionBeforeInsertion)
        {
        }

        /// <summary>
        /// Inserts an empty terminal into the property node.
        /// </summary>
        /// <param name="beforeThisTerminal">Terminal before to which one is added.</param>
        public PropertyItemTerminal InsertItem(PropertyItemTerminal beforeThisTerminal)
        {
            // Ensure we have something useful to work with
            Verifier.VerifyArgumentIsNotNull(beforeThisTerminal, "beforeThisTerminal");

            PropertyItemTerminal item = null;
            using (var transaction = TransactionManager.BeginTransaction("Insert terminal"))
            {
                // The position is taken before OnInsertItem runs, so a derived class sees the
                // index where the new chunk will appear.
                int position = beforeThisTerminal.ItemIndexInSemanticOrder;
                OnInsertItem(position);

                // If the chunk cannot be inserted, the transaction is disposed without Commit and
                // null is returned.
                if (Model.InsertVerticalChunk(position))
                {
                    // After insertion the new terminal takes the old position, so the terminal it
                    // was inserted before moves down by one.
                    item = Model.PropertyItemTerminalsInSemanticOrder.ElementAt(position);

                    // Recalculate node height as new terminals where inserted
                    Model.RecalculateNodeHeight();
                    transaction.Commit();
                }
            }

            return item;
        }

        private static BasePropertyNodeViewModel GetPropertyNodeViewModelFromSelection(IEnumerable<IViewModel> selection)
        {
            var viewModel = selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();
            if (viewModel == null)
            {
                var terminalViewModel = selection.OfType<PropertyItemTerminalViewModel>().FirstOrDefault();
                if (terminalViewModel != null)
                {
                    viewModel = terminalViewModel.ParentViewModel as BasePropertyNodeViewModel;
                }
            }

            return viewModel;
        }

        /// <summary>
        /// Gets or sets whether the property node ignores error inside it.
        /// </summary>
        public bool IgnoreErrorsInsideNode
        {
            get
            {
                return ConvertToDefault((bool?)GetProperty<BasePropertyNode>(model => model.IgnoreErrorsInsideNode));
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Update Ignore Errors Inside Node"))
                {
                    Execute<BasePropertyNode>(model => { model.IgnoreErrorsInsideNode = value; });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Alters the behavior of property nodes to ignore or report errors embedded within.
        /// </summary>
        internal void ProcessIgnoreErrorsFromNode()
        {
            this.IgnoreErrorsInsideNode = !this.IgnoreErrorsInsideNode;
        }

        private static void HandleIgnoreErrorsInsideNode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // These two handlers look for PropertyNodeViewModel, not the base type, so other
            // derived view models do not get this toggle.
            var propertyNode = selection.OfType<PropertyNodeViewModel>().FirstOrDefault();
            if (propertyNode != null)
            {
                propertyNode.ProcessIgnoreErrorsFromNode();
            }
        }

        private static bool HandleCanIgnoreErrorsInsideNode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var propertyNode = selection.OfType<PropertyNodeViewModel>().FirstOrDefault();
            var checkableParameter = parameter as ICheckableCommandParameter;
            var canExecute = false;

            if (checkableParameter != null)
            {
                if (propertyNode?.Model != null)
                {
                    var typeAssets = propertyNode.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(propertyNode, propertyNode.Model.InstanceDataType);

                    if(!typeAssets.GetPropertyNodeAssetProviderForType().CanEnableIgnoreErrorsInsideNodeCommand())
                    { 
                        canExecute = false;
                    }
                    else
                    {
                        // The command is available only when the node shows its error-in terminal
                        // and the type allows it; when unavailable the toggle also shows
                        // unchecked.
                        canExecute = propertyNode.Model.ErrorInTerminal != null && propertyNode.Model.ErrorInTerminal.Visible;
                    }
                    
                    checkableParameter.IsChecked = canExecute && propertyNode.IgnoreErrorsInsideNode;
                }
            }

            return canExecute;
        }

        private static void HandleAllWrite(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAllToAccessPolicy(selection, SetAllToWriteCommand.LabelTitle, vm => vm.SetAllToWrite());
        }

        private static bool HandleCanAllWrite(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var viewModel in selection.OfType<BasePropertyNodeViewModel>())
            {
                if (viewModel.Model.PropertyItemTerminalsInSourceModelOrder.Any(item => item.PossibleActions.HasWrite()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all the items to write-only.
        /// </summary>
        public void SetAllToWrite()
        {
            // These methods open no transaction; SetAllToAccessPolicy wraps them, so a direct call
            // must run inside one.
            Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasWrite()).ForEach(item =>
            {
                item.Action = NIFieldAccessPolicies.Write;
            });
        }

        private static void HandleAllRead(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAllToAccessPolicy(selection, SetAllToReadCommand.LabelTitle, vm => vm.SetAllToRead());
        }

        private static bool HandleCanAllRead(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var viewModel in selection.OfType<BasePropertyNodeViewModel>())
            {
                if (viewModel.Model.PropertyItemTerminalsInSourceModelOrder.Any(item => item.PossibleActions.HasRead()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all the items to read-only.
        /// </summary>
        public void SetAllToRead()
        {
            Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasRead()).ForEach(item =>
            {
                item.Action = NIFieldAccessPolicies.Read;
            });
        }

        private static void HandleAllReset(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAllToAccessPolicy(selection, SetAllToResetCommand.LabelTitle, vm => vm.SetAllToReset());
        }

        private static bool HandleCanAllReset(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var viewModel in selection.OfType<BasePropertyNodeViewModel>())
            {
                if (viewModel.Model.PropertyItemTerminalsInSourceModelOrder.Any(item => item.PossibleActions.HasReset()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all the items to reset-only.
        /// </summary>
        public void SetAllToReset()
        {
            Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasReset()).ForEach(item =>
            {
                item.Action = NIFieldAccessPolicies.Reset;
            });
        }

        private static void SetAllToAccessPolicy(IEnumerable<IViewModel> selection, string transactionDescription, Action<BasePropertyNodeViewModel> setAccessPolicyAction)
        {
            var elementViewModels = selection.OfType<BasePropertyNodeViewModel>();
            if (elementViewModels.Any())
            {
                // One user transaction covers every selected node, so a single undo restores all
                // of them.
                elementViewModels.First().TransactionManager.TransactUser(
                    transactionDescription, () =>
                    {
                        foreach (var viewModel in elementViewModels)
                        {
                            setAccessPolicyAction(viewModel);
                        }
                    });
            }
        }

        private static void HandleNodeMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var propertyNodeViewModel = selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();

            if (propertyNodeViewModel != null)
            {
                using (var transaction = propertyNodeViewModel.TransactionManager.BeginTransaction(NodeModeHeaderCommand.LabelTitle))
                {
                    propertyNodeViewModel.Mode = (PropertyNodeMode)((ChoiceCommandParameter)parameter).Chosen;
                    transaction.Commit();
                }
            }
        }

        private static bool CanExecuteNodeModeHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var propertyNodeViewModel = selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();
            if (propertyNodeViewModel != null)
            {
                ((ChoiceCommandParameter)parameter).Chosen = propertyNodeViewModel.Mode;
                // The choices are set only once for each parameter, while Chosen is refreshed on
                // every query so the combo box follows the model.
                if (((ChoiceCommandParameter)parameter).Choices == null)
                {
                    ((ChoiceCommandParameter)parameter).Choices = new[]
                    {
                        new ChoiceCommandParameterChoice(PropertyNodeMode.InstanceProperties, null, "Instance Properties"),
                        new ChoiceCommandParameterChoice(PropertyNodeMode.SharedProperties, null, "Shared Properties")
                    };
                }
            }

            return true;
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                // Without a host the documentation cannot be looked up, so the data type's own
                // name is used.
                if (Model.Host == null)
                {
                    return Model.InstanceDataType.GetName();
                }
                else
                {
                    return Model.GetInstanceDataTypeDocumentation(true).Name;
                }
            }
        }

        private static bool IsReadOnlyNodeCommand(ICommandParameter command)
        {
            // Commands without a diagram control as their target are treated as not read-only.
            var diagram = command.AssociatedVisual.CommandTarget as DiagramControl;
            if (diagram != null)
            {
                var editControl = DesignerEditControl.GetDesigner(diagram.ViewModel);
                return editControl.EditControl != null && editControl.EditControl.IsReadOnly;
            }

            return false;
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Both the filter menu and the sub item modes derive from the instance data type, so
            // they are rebuilt before the related properties are raised.
            if (propertyName == "InstanceDataType")
            {
                NotifyPropertyChanged("Name");
                NotifyPropertyChanged("IconData");
                NotifyPropertyChanged("ListViewHeaderHeight");
                NotifyPropertyChanged("HeaderTextVisible");

                UpdateFilterMenuItems();
                UpdateActivePropertyFromModel();

                NotifyPropertyChanged("ShowFilterConfiguration");
                NotifyPropertyChanged("ShowSubItemConfiguration");
                NotifyPropertyChanged("CanConfigureSubItems");
                NotifyPropertyChanged("CanSelectSubItems");

                InvalidateRender();
            }
            else if (propertyName == "IgnoreErrorsInsideNode")
            {
                InvalidateRender();

                // The HelpId of the property node depends on whether IgnoreErrorsInsideNode
                // and so its render data is not complete until we make sure we have the help id
                // on if it.
                InvalidateRender();
            }
            else if (propertyName == "FilterIdentifier")
            {
                // Only the header text changes with the filter; the filter list depends on the
                // instance data type and is rebuilt in the InstanceDataType branch.
                FilterMenuItems.First().Text = Model.FilterDocumentation.Name;

                UpdateActivePropertyFromModel();
                NotifyPropertyChanged("ListViewHeaderHeight");
                NotifyPropertyChanged("ShowSubItemConfiguration");
                NotifyPropertyChanged("CanConfigureSubItems");
                NotifyPropertyChanged("CanSelectSubItems");

                InvalidateRender();
            }
            else if (propertyName == "SubItems")
            {
                OnSubItemStringChanged();
                InvalidateRender();
            }
            else if (propertyName == "HasSubItemTerminal")
            {
                // The observer on the sub item terminal is what routes its DataType change into
                // the branch below that refreshes SubItemDataTypeBrush.
                AddSubItemTerminalObserver();
                NotifyPropertyChanged("ListViewHeaderHeight");
                NotifyPropertyChanged("ShowSubItemConfiguration");
                // This is needed for the renderer to know if to render the sub item terminal if a node is not visible.
                NotifyPropertyChanged("HasSubItemTerminal");
                NotifyPropertyChanged("SubItemDataTypeBrush");
                InvalidateRender();
            }
            else if (modelElement == Model.SubItemTerminal && propertyName == "DataType")
            {
                NotifyPropertyChanged("SubItemDataTypeBrush");
                InvalidateRender();
            }
            else if (propertyName == "Bounds")
            {
                NotifyPropertyChanged(nameof(ListViewBackgroundBrush));
            }
            else if (propertyName == "TypeAppearanceProperty")
            {
                InvalidateRender();
            }
            else if (propertyName == "HasErrorTerminals")
            {
                NotifyPropertyChanged("ListViewHeaderHeight");
                NotifyPropertyChanged("HeaderTextVisible");
                InvalidateRender();
            }
        }

        /// <summary>
        /// Gets the data source that will provide content for the IconData property. This will cause the IconData
        /// property to get regenerated as the data source gets updated.
        /// </summary>
        protected virtual IEnumerable<NineGridData> InstanceTypeImageData
        {
            get
            {
                NineGridData nineGridData;
                // Type-specific images are stretched to fill the node, while the default icon
                // keeps its own layout.
                if (Model.UseSpecificInstanceTypeDocumentation)
                {
                    var typeAssets = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(this, Model.InstanceDataType);
                    nineGridData = typeAssets.GetPropertiesImage(EditControl.WindowZoom);

                    nineGridData.VerticalAlignment = VerticalAlignment.Stretch;
                    nineGridData.HorizontalAlignment = HorizontalAlignment.Stretch;
                }
                else
                {
                    nineGridData = new ViewModelIconData(this)
                    {
                        ImageUri = ForegroundUri
                    };
                }

                return nineGridData.ToReadOnlyList();
            }
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PropertyNode");
            }
        }

        /// <inheritdoc />
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                return InstanceTypeImageData;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                if (IsIconView)
                {
                    // Sets the background data source for the rendering of the terminal-label area
                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background"),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Stretch = Stretch.Fill,
                        Margin = new Thickness(0, HeaderHeight, 0, 0),
                        Slicing = new Thickness(5, 0, 5, 5)
                    };

                    // Sets the header background data source for the rendering of the property node shape
                    yield return new NineGridData
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_Header_Background_9Grid.xml"),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Stretch = Stretch.Fill,
                        Margin = new Thickness(0, 0, 0, Height - HeaderHeight),
                        Slicing = new Thickness(5, 5, 5, 1)
                    };

                    // Sets the property node icon data source for the rendering of the property node icon
                    yield return new NineGridData
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), WrenchIconResourcePath),
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        Margin = new Thickness(0, 0, 0, Height - HeaderHeight)
                    };
                }
            }
        }

        /// <summary>
        /// The wrench icon depends on IgnoreErrorsInsideNode, which is why that property change
        /// invalidates the render.
        /// </summary>
        private string WrenchIconResourcePath => IgnoreErrorsInsideNode ? "Resources/Property_Node_IgnoreErrorsWrench_9Grid.xml" : "Resources/Property_Node_Spec 2_wrench_9Grid.xml";

        /// <summary>
        /// Gets whether the property node configuration filter button should be shown on the header.
        /// </summary>
        public bool ShowFilterConfiguration
        {
            get
            {
                return Model.ShowFilterConfiguration;
            }
        }

        /// <summary>
        /// Gets whether the property node configuration sub item button should be shown on the header.
        /// </summary>
        public bool ShowSubItemConfiguration
        {
            get
            {
                return Model.ShowSubItemConfiguration;
            }
        }

        /// <summary>
        /// Gets whether the property node supports sub item configuration.
        /// </summary>
        public bool CanConfigureSubItems
        {
            get
            {
                return Model.Filter.SubItemKind != null;
            }
        }

        /// <summary>
        /// Gets and sets the filter identifier of the property node.
        /// </summary>
        public string Filter
        {
            get => Model.FilterIdentifier;
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("View Model Set Attribute Filter"))
                {
                    Model.FilterIdentifier = value;
                    NotifyPropertyChanged(nameof(Filter));
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets and sets the mode of the node.
        /// </summary>
        public PropertyNodeMode Mode
        {
            get => Model.Mode;
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("View Model Set Attribute Mode"))
                {
                    Model.Mode = value;
                    NotifyPropertyChanged(nameof(Mode));
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();

            // The help ID is left empty here because the service works it out from the view model
            // when asked.
            SetService<IContextHelpInfoService>(new PropertyNodeContextHelpInfoService(this, string.Empty, Element.Documentation.Name, true));
            SetService<IContextHelpHtmlService>(new PropertyNodeContextHelpHtmlService(this));
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            if (Model.Template == NationalInstruments.SourceModel.ViewElementTemplate.Diagram)
            {
                // On diagrams the matched terminals are fixed, so the control does not let them
                // change.
                return new PropertyNodeDiagramControl { CanChangeMatchedTerminals = false };
            }
            else 
            {
                return base.CreateVisualControl(parent);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            foreach (var adorner in base.GetSoftSelectAdorners())
            {
                yield return adorner;
            }

            if (Model.Template == NationalInstruments.SourceModel.ViewElementTemplate.Diagram)
            {
                // The filter adorner is shown only when there is a filter or sub item button to
                // show.
                if (ShowFilterConfiguration || ShowSubItemConfiguration)
                {
                    yield return new PropertyNodeFilterAdorner(View.AsFrameworkElement as PropertyNodeDiagramControl)
                    {
                        SizeToAdornedElement = true
                    };
                }
            }
        }

        /// <summary>
        /// The collection of menu items that correspond to Property Node filter settings.
        /// </summary>
        public ObservableCollection<PropertyNodeFilterMenuItemViewModel> FilterMenuItems
        {
            get
            {
                if (_filterMenuItems == null)
                {
                    _filterMenuItems = new ObservableCollection<PropertyNodeFilterMenuItemViewModel>();
                }

                // There needs to be a main entry to the property node filter menu, with the index offset by 1 from the corresponding filter enumeration.
                if (!_filterMenuItems.Any())
                {
                    _filterMenuItems.Add(new PropertyNodeFilterMenuItemViewModel(Model.FilterDocumentation.Name, null, null)
                    {
                        MouseOverAction = (itemViewModel, isMouseOver) => MouseOverFilter = isMouseOver ? Model.FilterIdentifier : null
                    });
                }

                return _filterMenuItems;
            }
        }

        /// <summary>
        /// Update the filter menu items to correspond to the node equivalent.
        /// </summary>
        private void UpdateFilterMenuItems()
        {
            // The header entry is reused and only its children are rebuilt, so bindings to the
            // collection and to its first item stay valid when the data type changes.
            FilterMenuItems.First().Text = Model.FilterDocumentation.Name;
            FilterMenuItems.First().MenuItems.Clear();
            var handler = new RelayCommand(obj =>
            {
                var itemViewModel = obj as PropertyNodeFilterMenuItemViewModel;
                if (itemViewModel != null)
                {
                    Filter = itemViewModel.Identifier;
                }
            });

            var advancedViewModel = new PropertyNodeFilterMenuItemViewModel(LocalizedStrings.PropertyNodeFilterMenu_Advanced, null, null);

            // Create child menu items from the filter types.
            var filterList = Model.TypeBehavior.GetFilters(Model.InstanceDataType).Where(filter => filter.Options.IsVisible());
            foreach (var filter in filterList)
            {
                var filterMenuItemViewModel = new PropertyNodeFilterMenuItemViewModel(Model.GetNameForFilter(filter.Identifier), filter.Identifier, handler)
                {
                    MouseOverAction = (itemViewModel, isMouseOver) =>
                    {
                        var proxy = itemViewModel as PropertyNodeFilterMenuItemViewModel;
                        if (proxy != null)
                        {
                            MouseOverFilter = isMouseOver ? proxy.Identifier : null;
                        }
                    }
                };

                if (filter.Options.IsAdvanced())
                {
                    advancedViewModel.MenuItems.Add(filterMenuItemViewModel);
                }
                else
                {
                    FilterMenuItems.First().MenuItems.Add(filterMenuItemViewModel);
                }
            }

            // The Advanced submenu is added only when at least one filter is marked advanced, so
            // an empty submenu never appears.
            if (advancedViewModel.MenuItems.Any())
            {
                FilterMenuItems.First().MenuItems.Add(advancedViewModel);
            }
        }

        /// <summary>
        /// Gets whether the property node supports specifying sub items on the diagram.
        /// </summary>
        public bool CanSpecifySubItemsOnDiagram
        {
            get
            {
                return Model.Filter.CanSpecifySubItemsOnDiagram();
            }
        }

        /// <summary>
        /// Gets whether the sub items can be selected.
        /// </summary>
        public bool CanSelectSubItems
        {
            get
            {
                return Model.Filter.SubItemKind != null && Model.Filter.KnownSubItems != null && Model.Filter.KnownSubItems.Any();
            }
        }

        /// <summary>
        /// Gets the active property mode view models for the node.
        /// </summary>
        public ObservableCollection<ActivePropertyModeViewModel> ActivePropertyModes
        {
            get
            {
                if (_activePropertyModes == null)
                {
                    _activePropertyModes = new ObservableCollection<ActivePropertyModeViewModel>();
                    // All three modes share one handler so the HUD hover flag reflects whichever
                    // mode entry the mouse is over.
                    Action<ActivePropertyViewModelBase, bool> observeMouseOver = (vm, isMouseOver) => MouseOverActiveProperty = isMouseOver;
                    var wireInMode = new ActivePropertyModeViewModel(ActivePropertyMode.Wire, CanSpecifySubItemsOnDiagram)
                    {
                        MouseOverAction = observeMouseOver
                    };
                    var defaultUnwiredMode = new ActivePropertyModeViewModel(ActivePropertyMode.DefaultUnwired, enabled: true)
                    {
                        MouseOverAction = observeMouseOver
                    };
                    var selectMode = new ActivePropertyModeViewModel(ActivePropertyMode.Select, CanSelectSubItems)
                    {
                        MouseOverAction = observeMouseOver
                    };

                    _activePropertyModes.Add(wireInMode);
                    _activePropertyModes.Add(defaultUnwiredMode);
                    _activePropertyModes.Add(selectMode);
                }

                return _activePropertyModes;
            }
        }

        /// <summary>
        /// These lookups use First, which throws if the mode is absent; ActivePropertyModes always
        /// adds all three modes.
        /// </summary>
        private ActivePropertyModeViewModel WireInSubItemMode => ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.Wire);
        private ActivePropertyModeViewModel DefaultUnwiredSubItemMode => ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.DefaultUnwired);
        private ActivePropertyModeViewModel SelectSubItemMode => ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.Select);

        /// <summary>
        /// Gets or sets the selected active property view model.
        /// </summary>
        public ActivePropertyModeViewModel SelectedActivePropertyMode
        {
            get
            {
                return _selectedActivePropertyMode;
            }
            set
            {
                if (value != _selectedActivePropertyMode)
                {
                    _selectedActivePropertyMode = value;

                    // The setter dereferences the new value, so assigning null here throws; only
                    // the three mode view models from ActivePropertyModes are ever assigned in the
                    // shown code.
                    switch (_selectedActivePropertyMode.Mode)
                    {
                        case ActivePropertyMode.DefaultUnwired:
                            SetAllSubItemsState(true);
                            IsActivePropertyDropDownOpen = false;
                            break;
                        case ActivePropertyMode.Wire:
                            SetAllSubItemsState(false);
                            IsActivePropertyDropDownOpen = false;
                            break;
                        case ActivePropertyMode.Select:
                            // Select mode keeps the current checkbox state and leaves the
                            // drop-down open so the user can keep picking items.
                            break;
                    }

                    TransactUpdateSubItemString();

                    NotifyPropertyChanged("IsActivePropertyDropDownOpen");
                    NotifyPropertyChanged("SelectedActivePropertyMode");
                    NotifyPropertyChanged("IsSubItemSelectionEnabled");
                }
            }
        }

        /// <summary>
        /// Gets the sub items available for the property node in the diagram.
        /// </summary>
        public ObservableCollection<SubItemViewModel> SubItems
        {
            get
            {
                return _subItems ?? (_subItems = new ObservableCollection<SubItemViewModel>());
            }
        }

        /// <summary>
        /// Gets whether the private data cluster has a sub item terminal.
        /// </summary>
        public bool HasSubItemTerminal
        {
            get
            {
                return Model.HasSubItemTerminal;
            }
        }

        private List<string> SelectedSubItems
        {
            get
            {
                return _selectedSubItems ?? (_selectedSubItems = new List<string>());
            }
        }

        /// <summary>
        /// Gets whether the sub items can currently be selected.
        /// </summary>
        public bool IsSubItemSelectionEnabled
        {
            get
            {
                return SelectedActivePropertyMode != null && SelectedActivePropertyMode.Mode == ActivePropertyMode.Select;
            }
        }

        /// <summary>
        /// Gets or sets whether the combo box behind the wire for the sub item selection is open.
        /// </summary>
        public bool IsActivePropertyDropDownOpen { get; set; }

        /// <summary>
        /// Gets the data type color of the sub item.
        /// </summary>
        public System.Windows.Media.Brush SubItemDataTypeBrush
        {
            get
            {
                var subItemTerminal = Model.SubItemTerminal;
                if (subItemTerminal != null)
                {
                    // Without a sub item terminal the brush falls back to black.
                    return (System.Windows.Media.Brush)Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(subItemTerminal.DataType).SolidColor;
                }

                return (System.Windows.Media.Brush)PlatformBrushes.NIBlack;
            }
        }

        /// <summary>
        /// Gets the filter that the mouse is currently over in the filter menu in the header.
        /// </summary>
        public string MouseOverFilter { get; set; }

        /// <summary>
        /// Gets the sub item that the mouse is currently over in the sub item menu in the header.
        /// </summary>
        public string MouseOverSubItem { get; set; }

        /// <summary>
        /// Gets whether the mouse is over the active property HUD.
        /// </summary>
        public bool MouseOverActiveProperty { get; set; }

        /// <summary>
        /// Gets the mouse over command for the active property HUD.
        /// </summary>
        public System.Windows.Input.ICommand MouseOverActivePropertyCommand
        {
            get
            {
                // A new command is built on each read, so bindings should not rely on its
                // identity.
                return new RelayCommand(isMouseOver =>
                {
                    MouseOverActiveProperty = (bool)isMouseOver;
                });
            }
        }

        private void SetAllSubItemsState(bool selected)
        {
            foreach (var subItem in SubItems)
            {
                // Every item is cleared before any is set, so each item raises a change and
                // OnSubItemSelectionChanged removes it from SelectedSubItems before the select
                // pass adds it again.
                subItem.IsSelected = false;
            }

            if (selected)
            {
                foreach (var subItem in SubItems)
                {
                    subItem.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Gets the sub item string that's derived from the current selection and mode.
        /// The string can then be applied to the node when needed.
        /// </summary>
        /// <param name="mode">The mode of the property node.</param>
        /// <param name="selectedSubItems">The sub-items that are added in <see cref="PropertyNode"/>.</param>
        /// <returns>The sub-item string.</returns>
        private string GenerateSubItemString(ActivePropertyMode mode, IEnumerable<string> selectedSubItems)
        {
            switch (mode)
            {
                case ActivePropertyMode.DefaultUnwired:
                    return string.Empty;
                case ActivePropertyMode.Select:
                    // Only reached when CanConfigureSubItems is true, because SubItemKind is
                    // dereferenced without a null check.
                    return Model.Filter.SubItemKind.GenerateSubItemString(selectedSubItems);
                case ActivePropertyMode.Wire:
                    // Null is the model value for a sub item given by a wire; it differs from the
                    // empty string used by DefaultUnwired.
                    return null;
                default:
                    // Every value of the mode enum must be handled above; a new mode added to the
                    // enum throws here until it is mapped.
                    throw new InvalidEnumArgumentException("Unknown ActivePropertyMode");
            }
        }

        /// <summary>
        /// Transacted function to update the sub item string on the node.
        /// </summary>
        private void TransactUpdateSubItemString()
        {
            var newString = GenerateSubItemString(SelectedActivePropertyMode.Mode, SelectedSubItems);
            // Writing only on a real change avoids an empty transaction and stops the SubItems
            // notification from looping back through OnSubItemStringChanged.
            if (newString != Model.SubItems)
            {
                using (var transaction = Model.TransactionManager.BeginTransaction("Update property node subitem string."))
                {
                    Model.SubItems = newString;
                    transaction.Commit();
                }
            }
        }

        private void UpdateActivePropertyFromModel()
        {
            // Without a sub item kind the mode view models and parsing calls below would have
            // nothing to work with, so the whole update is skipped.
            if (!CanConfigureSubItems)
            {
                return;
            }

            UpdateSubItemSelectionText();

            WireInSubItemMode.IsEnabled = CanSpecifySubItemsOnDiagram;
            SelectSubItemMode.IsEnabled = CanSelectSubItems;

            UpdateSubItems();

            // If the selection is the most restrictive mode, the available subitems may be different so 
            // update the selection box text accordingly.
            if (SelectedActivePropertyMode.Mode == ActivePropertyMode.Select)
            {
                SelectedActivePropertyMode.SelectionBoxText = Model.Filter.SubItemKind.GenerateSubItemString(SelectedSubItems);
            }
        }

        /// <summary>
        /// Get the subitem names then format each mode.
        /// </summary>
        private void UpdateSubItemSelectionText()
        {
            var unwiredName = Model.SubItemKindName == null ? string.Empty : Model.SubItemKindName.UnwiredName;
            var wiredName = Model.SubItemKindName == null ? string.Empty : Model.SubItemKindName.WiredName;

            if (!string.IsNullOrEmpty(unwiredName))
            {
                DefaultUnwiredSubItemMode.Text = unwiredName;
                DefaultUnwiredSubItemMode.SelectionBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_Select, unwiredName);
            }
            else
            {
                DefaultUnwiredSubItemMode.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertyComboBoxItem_All, wiredName);
                DefaultUnwiredSubItemMode.SelectionBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_All, wiredName);
            }

            WireInSubItemMode.Text = LocalizedStrings.ActivePropertyComboBoxItem_Wire;
            WireInSubItemMode.SelectionBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_Wire, wiredName);

            SelectSubItemMode.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertyComboBoxItem_Select, wiredName);
        }

        private void UpdateSubItems()
        {
            // Both lists are cleared before the mode is set, so the setter's SetAllSubItemsState
            // acts on an empty collection and the selection comes only from the model string.
            SubItems.Clear();
            SelectedSubItems.Clear();

            UpdateSelectedSubItems();
            CreateSubItems();
        }

        private void UpdateSelectedSubItems()
        {
            // A null sub-item string means the sub item is taken from a wire, an empty string
            // means the default unwired set, and any other string is a parsed selection;
            // GenerateSubItemString maps the modes back to the same three values.
            if (Model.SubItems == null)
            {
                // Assigning the mode runs the setter, which clears or selects every sub item and
                // writes the regenerated string back to the model in a transaction.
                SelectedActivePropertyMode = WireInSubItemMode;
                return;
            }

            if (Model.SubItems.Length == 0)
            {
                if (CanSelectSubItems)
                {
                    // With no string, every known sub item counts as selected, so switching to
                    // Select mode later starts with all of them checked.
                    SelectedSubItems.AddRange(Model.Filter.KnownSubItems);
                }

                SelectedActivePropertyMode = DefaultUnwiredSubItemMode;
                return;
            }
            else
            {
                // The model string is parsed into names here, and CreateSubItems later marks a
                // known sub item as selected only if its name appears in this list.
                SelectedSubItems.AddRange(Model.Filter.SubItemKind.ParseSubItemString(Model.SubItems));
                SelectedActivePropertyMode = SelectSubItemMode;
            }
        }

        /// <summary>
        /// Create a list of sub item view models from known sub items.
        /// </summary>
        private void CreateSubItems()
        {
            if (CanSelectSubItems)
            {
                var mouseOverAction = new Action<ActivePropertyViewModelBase, bool>((itemViewModel, isMouseOver) =>
                {
                    var proxy = itemViewModel as SubItemViewModel;
                    if (proxy != null)
                    {
                        MouseOverSubItem = isMouseOver ? proxy.SubItem : null;
                    }
                });
                
                foreach (var subItem in Model.Filter.KnownSubItems)
                {
                    var item = new SubItemViewModel(subItem, SelectedSubItems.Contains(subItem))
                    {
                        MouseOverAction = mouseOverAction,
                    };
                    item.PropertyChanged += OnSubItemSelectionChanged;
                    SubItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Update the UI to show the sub items string in the model.
        /// </summary>
        private void OnSubItemStringChanged()
        {
            if (!CanConfigureSubItems)
            {
                return;
            }

            if (SelectedActivePropertyMode == null)
            {
                UpdateActivePropertyFromModel();
                return;
            }

            var newString = GenerateSubItemString(SelectedActivePropertyMode.Mode, SelectedSubItems);

            // When the model string differs from what the current mode and selection would
            // produce, the change came from outside this view model, so the mode and sub items are
            // rebuilt from the model.
            if (newString != Model.SubItems)
            {
                UpdateActivePropertyFromModel();
            }
            else
            {
                if (SelectedActivePropertyMode.Mode == ActivePropertyMode.Select)
                {
                    SelectedActivePropertyMode.SelectionBoxText = newString;
                }
            }
        }

        /// <summary>
        /// Handle when an item in the sub item list is selected or deselected. 
        /// </summary>
        /// <param name="obj">The object that sent the event.</param>
        /// <param name="args">The property changed args.</param>
        private void OnSubItemSelectionChanged(object obj, System.ComponentModel.PropertyChangedEventArgs args)
        {
            var subItemViewModel = obj as SubItemViewModel;

            if (subItemViewModel != null && args.PropertyName == nameof(SubItemViewModel.IsSelected))
            {
                if (subItemViewModel.IsSelected)
                {
                    // The Contains check keeps SelectedSubItems free of duplicates when an item is
                    // set to selected more than once.
                    if (!SelectedSubItems.Contains(subItemViewModel.SubItem))
                    {
                        SelectedSubItems.Add(subItemViewModel.SubItem);
                    }
                }
                else
                {
                    SelectedSubItems.Remove(subItemViewModel.SubItem);
                }

                // Each toggle commits its own transaction, so SetAllSubItemsState over n items can
                // commit up to 2n small transactions before the setter's final update.
                TransactUpdateSubItemString();
            }
        }

        private void AddSubItemTerminalObserver()
        {
            Model.SubItemTerminal?.AddObserver(this);
        }

        /// <summary>
        /// Provides context help for a Property node.
        /// </summary>
        private sealed class PropertyNodeContextHelpInfoService : NodeContextHelpInfoService
        {
            private readonly BasePropertyNodeViewModel _viewModel;

            public PropertyNodeContextHelpInfoService(BasePropertyNodeViewModel viewModel, string helpId, string displayName, bool providesContextHelp) : base(viewModel, helpId, displayName, providesContextHelp)
            {
                _viewModel = viewModel;
            }

            protected override string GetHelpIdFromListView(PlatformVisual view, NodeListViewControl listView, UIPosition mousePosition)
            {
                var helpIdVisitor = new PropertyNodeHelpIdVisitor(_viewModel.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(_viewModel, _viewModel.Model.InstanceDataType));
                var helpId = helpIdVisitor.Visit(_viewModel, mousePosition);

                if (!string.IsNullOrEmpty(helpId))
                {
                    return NationalInstruments.ContextualHelp.HelpCommonHelpers.CreateFullHelpIdWithMoc(helpId, _viewModel);
                }

                return base.GetHelpIdFromListView(view, listView, mousePosition);
            }

            /// <summary>
            /// Gets the help ID based on the normal model logic and help properties of the Property node.
            /// </summary>
            /// <returns>The help ID.</returns>
            public override string GetHelpId()
            {
                var helpId = _viewModel.GetHelpId();
                if (string.IsNullOrEmpty(helpId))
                {
                    return base.GetHelpId();
                }

                return helpId;
            }

            /// <summary>
            /// Gets the help ID based on a particular mouse position.
            /// </summary>
            /// <param name="mousePosition">The mouse position.</param>
            /// <returns>The help ID.</returns>
            public override string GetHelpId(UIPosition mousePosition)
            {
                PlatformVisual view = _viewModel.View;
                var listView = view.Visual as NodeListViewControl;
                if (listView != null)
                {
                    return GetHelpIdFromListView(view, listView, mousePosition);
                }

                return GetHelpId();
            }

            /// <summary>
            /// Retrieves user defined help that should be displayed for a specified Property node.
            /// </summary>
            public override System.Threading.Tasks.Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {                
                var visitor = new PropertyNodeContextHelpVisitor(_viewModel.Model.GetTypeAssetProvider(_viewModel.Model.InstanceDataType));
                var contextHelp = visitor.Visit(_viewModel, mousePosition);
                var taskSource = new System.Threading.Tasks.TaskCompletionSource<string>();
                // The result is already known, so a completed task is returned; any help type
                // other than context help gets an empty string.
                taskSource.SetResult(type == NationalInstruments.ContextualHelp.HelpTypes.ContextHelp ? contextHelp : string.Empty);
                return taskSource.Task;
            }
        }

        /// <summary>
        /// Provide HTML spcecific version of context help.
        /// </summary>
        private sealed class PropertyNodeContextHelpHtmlService : NationalInstruments.ContextualHelp.IContextHelpHtmlService
        {
            private readonly BasePropertyNodeViewModel _viewModel;

            public PropertyNodeContextHelpHtmlService(BasePropertyNodeViewModel nodeViewModel)
            {
                _viewModel = nodeViewModel;
            }

            /// <summary>
            /// Gets the header of a property node context help.
            /// Returns the name of the terminal under the mouse position if there is one.
            /// Returns the name of the sub item if there is one. Else returns the name of the property node.
            /// </summary>
            public string ContextHelpHtmlHeader
            {
                get
                {
                    var currentMousePosition = NationalInstruments.Core.UIPosition.GetCurrentMousePosition(_viewModel.View);
                    var visitor = new PropertyNodeNameVisitor();
                    return visitor.Visit(_viewModel, currentMousePosition);
                }
            }
        }
    }
}
