namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Composition;
    using NationalInstruments.ContextualHelp;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.Dfir;
    using NationalInstruments.LabVIEW.VI.Resources;
    using NationalInstruments.MocCommon;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// This class represents the View Model for all the Property Nodes in the LabVIEW UI.
    /// </summary>
    /// <seealso cref="T:NationalInstruments.Design.GrowNodeViewModel" />
    public class BasePropertyNodeViewModel : GrowNodeViewModel
    {
        /// <summary>
        /// The unique identifier prefix
        /// </summary>
        private static readonly string _uniqueIdPrefix;

        /// <summary>
        /// Handles changing the terminal to "Read" operation.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToReadCommand;

        /// <summary>
        /// Handles changing the terminal to "Write" operation.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToWriteCommand;

        /// <summary>
        /// Handles changing the terminal to "Reset" operation.
        /// </summary>
        public static readonly ShellRoutedCommand SetTerminalToResetCommand;

        /// <summary>
        /// A relay command for removing an item in a Property Node.
        /// </summary>
        public static readonly ICommandEx RemoveTerminalCommand;

        /// <summary>
        /// A relay command for inserting an item in a Property Node.
        /// </summary>
        public static readonly ICommandEx InsertTerminalCommand;

        /// <summary>
        /// A relay command for property node for ignoring the error terminal visibility
        /// </summary>
        public static readonly ICommandEx IgnoreErrorsInsideNodeCommand;

        /// <summary>
        /// A relay command for setting all terminals to write
        /// </summary>
        public static readonly ICommandEx SetAllToWriteCommand;

        /// <summary>
        /// A relay command for setting all terminals to read
        /// </summary>
        public static readonly ICommandEx SetAllToReadCommand;

        /// <summary>
        /// A relay command for setting all terminals to reset
        /// </summary>
        public static readonly ICommandEx SetAllToResetCommand;

        /// <summary>
        /// A relay command for property node for view / local change of the property node.
        /// </summary>
        public static readonly ICommandEx NodeModeHeaderCommand;

        /// <summary>
        /// Gets or sets items for the FilterMenu Items
        /// </summary>
        private ObservableCollection<PropertyNodeFilterMenuItemViewModel> _filterMenuItems;

        /// <summary>
        /// Items for the Active Property Modes comboBox MenuItems
        /// </summary>
        private ObservableCollection<ActivePropertyModeViewModel> _activePropertyModes;

        /// <summary>
        /// Selected item of the Property Modes ComboBox
        /// </summary>
        private ActivePropertyModeViewModel _selectedActivePropertyMode;

        /// <summary>
        /// ViewModels of the sub items
        /// </summary>
        private ObservableCollection<SubItemViewModel> _subItems;

        /// <summary>
        /// Selected Sub Item
        /// </summary>
        private List<string> _selectedSubItems;

        /// <summary>
        /// Initializes static members of the <see cref="BasePropertyNodeViewModel"/> class.
        /// </summary>
        static BasePropertyNodeViewModel()
        {
            // Every item command's UniqueId is built from this prefix plus a suffix.
            // NodeModeHeaderCommand uses its own id without the prefix.
            _uniqueIdPrefix = "NI.LabVIEW.VI:PropertyItemTerminal.";

            SetTerminalToReadCommand = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                LocalizedStrings.PropertyNodeViewModel_ChangeToRead,
                typeof(BasePropertyNodeViewModel),
                (string)null,
                (string)null).WithUIType("button");
            SetTerminalToWriteCommand = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                LocalizedStrings.PropertyNodeViewModel_ChangeToWrite,
                typeof(BasePropertyNodeViewModel),
                (string)null,
                (string)null).WithUIType("button");
            SetTerminalToResetCommand = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                LocalizedStrings.PropertyNodeViewModel_ChangeToReset,
                typeof(BasePropertyNodeViewModel),
                (string)null,
                (string)null).WithUIType("button");

            RemoveTerminalCommand = new ShellSelectionRelayCommand(HandleRemove, HandleCanRemove)
            {
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_RemoveTerminal,
                UniqueId = _uniqueIdPrefix + "RemoveTerminal",
                UIType = "button"
            };

            InsertTerminalCommand = new ShellSelectionRelayCommand(HandleInsert, HandleCanInsert)
            {
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_InsertTerminalBefore,
                UniqueId = _uniqueIdPrefix + "InsertTerminal",
                UIType = "button"
            };

            IgnoreErrorsInsideNodeCommand = new ShellSelectionRelayCommand(HandleIgnoreErrorsInsideNode, HandleCanIgnoreErrorsInsideNode)
            {
                UniqueId = _uniqueIdPrefix + "IgnoreErrorsInsideNode",
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_IgnoreErrorsInsideNode,
                PopupMenuParent = MenuPathCommands.RootMenu,
                UIType = "toggle"
            };

            SetAllToWriteCommand = new ShellSelectionRelayCommand(HandleAllWrite, HandleCanAllWrite)
            {
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToWrite,
                UniqueId = _uniqueIdPrefix + "SetAllToWrite",
                UIType = "button"
            };

            SetAllToReadCommand = new ShellSelectionRelayCommand(HandleAllRead, HandleCanAllRead)
            {
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToRead,
                UniqueId = _uniqueIdPrefix + "SetAllToReadCommand",
                UIType = "button"
            };

            SetAllToResetCommand = new ShellSelectionRelayCommand(HandleAllReset, HandleCanAllReset)
            {
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_SetAllToReset,
                UniqueId = _uniqueIdPrefix + "SetAllToReset",
                UIType = "button"
            };

            NodeModeHeaderCommand = new ShellSelectionRelayCommand(HandleNodeMode, CanExecuteNodeModeHeader)
            {
                UniqueId = "NodeMode",
                LabelTitle = LocalizedStrings.PropertyNodeViewModel_NodeMode,
                UIType = "comboBox"
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePropertyNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">The model element that this view model will represent.</param>
        public BasePropertyNodeViewModel(BasePropertyNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Called when the view model has been initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            this.UpdateFilterMenuItems();
            this.UpdateActivePropertyFromModel();
        }

        /// <summary>
        /// Gets the property node model represented by this view model.
        /// </summary>
        public BasePropertyNode Model
        {
            get { return (BasePropertyNode)this.Element; }
        }

        /// <summary>
        /// Gets header height of this node.
        /// </summary>
        /// <value>The height of the header.</value>
        public override double HeaderHeight
        {
            get { return Model.TopMargin; }
        }

        /// <summary>
        /// Gets a value indicating whether the list view chunks (members) can be reordered
        /// </summary>
        /// <value>
        /// <c>true</c> if [can reorder list view chunks]; otherwise, <c>false</c>.
        /// </value>
        public override bool CanReorderListViewChunks
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the brush used to draw the control's background. Implements the <see cref="P:NationalInstruments.Design.NodeViewModel.ListViewBackgroundBrush" /> property.
        /// The (preferred) custom Property Nodes brush supports representation of adding
        /// or clearing property nodes to the diagram through color. In the absence of a custom
        /// Property Nodes brush, the Function Node brush is returned.
        /// </summary>
        /// <value>The list view background brush.</value>
        public override PlatformBrush ListViewBackgroundBrush
        {
            get
            {
                return ViewModelImageData.ResolveBrush(this, "NodeBackground");
            }
        }

        /// <summary>
        /// Specifies the height allocated in the list view for the header container.
        /// </summary>
        /// <value>The height in pixels of the list view header container.</value>
        public float ListViewHeaderHeight
        {
            get { return Model.ListViewHeaderHeight; }
        }

        /// <summary>
        /// Should we display header text
        /// </summary>
        /// <value>
        /// <c>true</c> if the header text visible; otherwise, <c>false</c>.
        /// </value>
        public bool HeaderTextVisible
        {
            // The header text shows only when the node has error terminals.
            get { return (bool)this.GetProperty<BasePropertyNode>(node => node.HasErrorTerminals); }
        }

        /// <summary>
        /// Gets ListViewIconDataSource used to draw icon in the diagram list view.
        /// </summary>
        /// <value>The list view icon data source.</value>
        public override RenderDataCollection ListViewIconDataSource
        {
            get
            {
                RenderDataCollection data = new RenderDataCollection();
                NineGridData nineGridData = new NineGridData();
                nineGridData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_wrench_9Grid.xml");

                data.Add(nineGridData);

                return data;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is placeholder.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is placeholder; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlaceholder
        {
            get
            {
                return Model.IsPlaceholder;
            }
        }

        /// <summary>
        /// Gets the set of command bindings to associate with the associated list view of
        /// this view model.
        /// </summary>
        /// <value>The list view command bindings.</value>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (CommandBinding b in base.CommandBindings)
                {
                    yield return b;
                }

                yield return new CommandBinding(
                    SetTerminalToReadCommand,
                    this.HandleSetTerminalToRead,
                    HandleCanSetTerminalToRead);
                yield return new CommandBinding(
                    SetTerminalToWriteCommand,
                    this.HandleSetTerminalToWrite,
                    HandleCanSetTerminalToWrite);
                yield return new CommandBinding(
                    SetTerminalToResetCommand,
                    this.HandleSetTerminalToReset,
                    HandleCanSetTerminalToReset);
            }
        }

        /// <summary>
        /// Called when the context menu on the node is first created.
        /// </summary>
        /// <param name="context">The command presentation context that is currently being
        /// created. This context can be used to add new IContributionsEx objects before
        /// they are added to the CommandContributor or Element class. This allow the derived
        /// classes to create dynamic content that is based off the users selection or focus.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Allow Shell Command Framework to discover any commands in this class.
            base.CreateCommandContent(context);

            // Derived nodes that return false here get no bulk read, write or reset buttons in the
            // configuration pane.
            if (this.AllowConfigureReadWrite)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        context.Add(SetAllToReadCommand);
                        context.Add(SetAllToWriteCommand);
                        context.Add(SetAllToResetCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [allow configure read write].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow configure read write]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool AllowConfigureReadWrite
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the diagram control associated with this view model.
        /// </summary>
        /// <param name="parent">The parent visual for the control being created. You can usually
        /// pass this to the PlatformControl constructor.</param>
        /// <returns>The element visual that represents this view model.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Only list-template nodes get the property node control, and matched terminals are
            // locked there. Other templates use the base visual.
            if (this.Model.Template == ViewElementTemplate.List)
            {
                return new PropertyNodeDiagramControl() { CanChangeMatchedTerminals = false };
            }

            return base.CreateVisualControl(parent);
        }

        /// <summary>
        /// Gets the adorners shown when the node is soft selected.
        /// </summary>
        /// <returns>The soft select adorners.</returns>
        public override IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            foreach (Adorner adorner in base.GetSoftSelectAdorners())
            {
                yield return adorner;
            }

            if (this.Model.Template == ViewElementTemplate.List)
            {
                // The filter adorner is used for both filter and sub-item configuration, and only
                // for the list template.
                if (this.ShowFilterConfiguration || this.ShowSubItemConfiguration)
                {
                    yield return new PropertyNodeFilterAdorner(this.View.AsFrameworkElement as PropertyNodeDiagramControl) { SizeToAdornedElement = true };
                }
            }
        }

        /// <summary>
        /// Filters a terminal when adding terminals from the elements of the ViewModel.
        /// </summary>
        /// <param name="terminal">Terminal to check.</param>
        /// <returns>True, if the terminal should be added to ViewModel. False otherwise.</returns>
        protected override bool FilterTerminalForListView(Terminal terminal)
        {
            // Only visible item terminals appear as rows, so error and sub-item terminals are left
            // out of the list view.
            return terminal.Visible && terminal is PropertyItemTerminal;
        }

        /// <summary>
        /// Handles the execute command for SetItemToRead.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Execute handler parameters.</param>
        private void HandleSetTerminalToRead(object sender, ExecutedRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                this.SetItemToRead(item);
            }
        }

        /// <summary>
        /// This method is called to determine whether the command associated with this view model can be enabled or
        /// disabled. This can be used many times as the view decides to update its ui.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="T:System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the event data.</param>
        private static void HandleCanSetTerminalToRead(object sender, CanExecuteRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            ICommandParameter commandParameter = e.Parameter as ICommandParameter;

            // A terminal without an owner, or one whose possible actions exclude read, disables
            // the command. Read-only editors disable it too.
            e.CanExecute = item != null && item.Owner != null
                && item.PossibleActions.HasRead()
                && IsReadOnlyNodeCommand(commandParameter) == false;

            if (commandParameter != null && item != null)
            {
                // The menu entry is hidden when the terminal is already reading, so only the other
                // directions are offered.
                commandParameter.Visible = item.Action != NIFieldAccessPolicies.Read;
            }
        }

        /// <summary>
        /// Sets a specific item to read.
        /// </summary>
        /// <param name="item">The item to be set to read</param>
        public void SetItemToRead(PropertyItemTerminal item)
        {
            using (IActiveTransaction t =
                this.TransactionManager.BeginTransaction("Change item direction", TransactionPurpose.User))
            {
                // The possible-actions check is repeated here because this public method can be
                // called without going through the can-execute handler. An unsupported action
                // commits an empty transaction.
                if (item.PossibleActions.HasRead())
                {
                    item.Action = NIFieldAccessPolicies.Read;
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for SetItemToWrite.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Execute handler parameters.</param>
        private void HandleSetTerminalToWrite(object sender, ExecutedRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                this.SetItemToWrite(item);
            }
        }

        /// <summary>
        /// This method is called to determine whether the command associated with this view model can be enabled or
        /// disabled. This can be used many times as the view decides to update its ui.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="T:System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the event data.</param>
        private static void HandleCanSetTerminalToWrite(object sender, CanExecuteRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            ICommandParameter commandParameter = e.Parameter as ICommandParameter;

            e.CanExecute = item != null && item.Owner != null
                && item.PossibleActions.HasWrite()
                && IsReadOnlyNodeCommand(commandParameter) == false;

            if (commandParameter != null && item != null)
            {
                commandParameter.Visible = item.Action != NIFieldAccessPolicies.Write;
            }
        }

        /// <summary>
        /// Sets a specific item to write.
        /// </summary>
        /// <param name="item">The item to be set to write</param>
        public void SetItemToWrite(PropertyItemTerminal item)
        {
            using (IActiveTransaction t =
                this.TransactionManager.BeginTransaction("Change item direction", TransactionPurpose.User))
            {
                if (item.PossibleActions.HasWrite())
                {
                    item.Action = NIFieldAccessPolicies.Write;
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for SetItemToReset.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Execute handler parameters.</param>
        private void HandleSetTerminalToReset(object sender, ExecutedRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (item != null)
            {
                this.SetItemToReset(item);
            }
        }

        /// <summary>
        /// This method is called to determine whether the command associated with this view model can be enabled or
        /// disabled. This can be used many times as the view decides to update its ui.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="T:System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the event data.</param>
        private static void HandleCanSetTerminalToReset(object sender, CanExecuteRoutedEventArgs e)
        {
            PropertyItemTerminal item = e.Parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            ICommandParameter commandParameter = e.Parameter as ICommandParameter;

            e.CanExecute = item != null && item.Owner != null
                && item.PossibleActions.HasReset()
                && IsReadOnlyNodeCommand(commandParameter) == false;

            if (commandParameter != null && item != null)
            {
                commandParameter.Visible = item.Action != NIFieldAccessPolicies.Reset;
            }
        }

        /// <summary>
        /// Sets a specific item to reset.
        /// </summary>
        /// <param name="item">The item to be set to reset</param>
        public void SetItemToReset(PropertyItemTerminal item)
        {
            using (IActiveTransaction t =
                this.TransactionManager.BeginTransaction("Change item direction", TransactionPurpose.User))
            {
                if (item.PossibleActions.HasReset())
                {
                    item.Action = NIFieldAccessPolicies.Reset;
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for RemoveItem.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleRemove(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            BasePropertyNodeViewModel vm =
                GetPropertyNodeViewModelFromSelection(selection);
            PropertyItemTerminal terminalModel =
                parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (terminalModel != null && vm != null)
            {
                vm.RemoveItem(terminalModel);
            }
        }

        /// <summary>
        /// Handles the can execute command for RemoveItem.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>True if the command can be executed, and false otherwise.</returns>
        private static bool HandleCanRemove(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            BasePropertyNodeViewModel vm =
                GetPropertyNodeViewModelFromSelection(selection);
            PropertyItemTerminal terminalModel =
                parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            return vm != null && terminalModel != null && vm.CanRemoveTerminal(terminalModel);
        }

        /// <summary>
        /// Determines whether this terminal can be removed or not.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether the Terminal can be deleted or not</returns>
        public bool CanRemoveTerminal(PropertyItemTerminal terminal)
        {
            // A connected terminal is never removable, and the node must keep more than
            // MinimumVerticalChunkCount chunks. For example, with a minimum of 1 a node with one
            // item can't lose it.
            return terminal != null &&
                !terminal.Connected &&
                this.Model.VerticalChunkCount > this.Model.MinimumVerticalChunkCount;
        }

        /// <summary>
        /// Remove a terminal from the model.
        /// </summary>
        /// <param name="item">item to be removed</param>
        /// <returns>Whether the Terminal item was removed or not</returns>
        public bool RemoveItem(PropertyItemTerminal item)
        {
            Verifier.VerifyArgumentIsNotNull(item, "item");

            // A terminal that is wired, or a node already at its minimum chunk count, is rejected
            // before any transaction is opened, so nothing is recorded for undo.
            if (!this.CanRemoveTerminal(item))
            {
                return false;
            }

            using (IActiveTransaction t =
                this.TransactionManager.BeginTransaction("Remove item", TransactionPurpose.User))
            {
                // The chunk's semantic index and its offset in the Terminals list are passed
                // separately; subtracting FixedTerminalCount turns the list position into an
                // offset among the item terminals. For example, with 2 fixed terminals and the
                // item at Terminals index 5, the second argument is 3.
                bool result = Model.DeleteVerticalChunk(item.ItemIndexInSemanticOrder, Model.Terminals.IndexOf(item) - Model.FixedTerminalCount);
                // The height is recalculated inside the same transaction, so one undo restores
                // both the chunk and the node size.
                Model.RecalculateNodeHeight();
                t.Commit();
                return result;
            }
        }

        /// <summary>
        /// Handles the execute command for InsertTerminal.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleInsert(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            BasePropertyNodeViewModel vm =
                GetPropertyNodeViewModelFromSelection(selection);
            PropertyItemTerminal terminalModel =
                parameter.QueryService<PropertyItemTerminal>().FirstOrDefault();
            if (terminalModel != null && vm != null)
            {
                vm.InsertItem(terminalModel);
            }
        }

        /// <summary>
        /// Handles the can execute command for InsertTerminal.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>True if the command can be executed, and false otherwise.</returns>
        private static bool HandleCanInsert(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            // Insert is enabled whenever the editor is writable. Removal checks are made
            // separately in CanRemoveTerminal.
            return true;
        }

        /// <summary>
        /// Called before a new item is inserted at the given position.
        /// </summary>
        /// <param name="positionBeforeInsertion">The position of the item before which the new item is inserted.</param>
        protected virtual void OnInsertItem(int positionBeforeInsertion)
        {
        }

        /// <summary>
        /// Inserts a new terminal to the CFW, before the given parameter
        /// </summary>
        /// <param name="beforeThisTerminal">
        /// The terminal before which the new terminal will be added.
        /// Cannot be <c>null</c>.
        /// </param>
        /// <returns>The new terminal.</returns>
        public PropertyItemTerminal InsertItem(PropertyItemTerminal beforeThisTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(beforeThisTerminal, "beforeThisTerminal");

            PropertyItemTerminal newTerm = null;
            using (IActiveTransaction t =
                this.TransactionManager.BeginTransaction("Insert terminal", TransactionPurpose.User))
            {
                int formulaIndex = beforeThisTerminal.ItemIndexInSemanticOrder;
                // The hook runs before the model inserts the chunk, so derived classes see the
                // node as it was. The index is the semantic position of the terminal the new item
                // goes before.
                OnInsertItem(formulaIndex);
                if (Model.InsertVerticalChunk(formulaIndex))
                {
                    // The new chunk takes the semantic index of the terminal it was inserted
                    // before, so the element at that index is the new terminal.
                    newTerm = Model.PropertyItemTerminalsInSemanticOrder.ElementAt(formulaIndex);
                    Model.RecalculateNodeHeight();
                    // Commit happens only when the insertion succeeded. Otherwise the transaction
                    // is disposed without a commit, and the method returns null.
                    t.Commit();
                }
            }

            return newTerm;
        }

        /// <summary>
        /// Gets the BasePropertyNodeViewModel from the Selection. This method searches the selection for
        /// the IViewModelParent if an ICustomNodeViewModel is not in the selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns>The <see cref="BasePropertyNodeViewModel"/></returns>
        private static BasePropertyNodeViewModel GetPropertyNodeViewModelFromSelection(IEnumerable<IViewModel> selection)
        {
            BasePropertyNodeViewModel vm =
                selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();

            if (vm == null)
            {
                PropertyItemTerminalViewModel propertyItemTerminalViewModel =
                    selection.OfType<PropertyItemTerminalViewModel>().FirstOrDefault();

                if (propertyItemTerminalViewModel != null)
                {
                    vm = propertyItemTerminalViewModel.ParentViewModel as BasePropertyNodeViewModel;
                }
            }
            return vm;
        }

        /// <summary>
        /// Gets or sets a value indicating whether ignore errors in a property node is avialable or not..
        /// </summary>
        /// <value>
        /// <c>true</c> if Ignore Errors Inside the Node is enabled (doesn't show Error Cluster); otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreErrorsInsideNode
        {
            get
            {
                // A null from GetProperty is turned into the default value, false.
                return ConvertToDefault((bool?)GetProperty<BasePropertyNode>(model => model.IgnoreErrorsInsideNode));
            }

            set
            {
                using (IActiveTransaction t =
                 this.TransactionManager.BeginTransaction("Update Ignore Errors Inside Node", TransactionPurpose.User))
                {
                    Execute<BasePropertyNode>(model =>
                    {
                        model.IgnoreErrorsInsideNode = value;
                    });

                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Processes the ignore errors from node.
        /// </summary>
        internal void ProcessIgnoreErrorsFromNode()
        {
            // This toggle goes through the property setter, so it is recorded as one undoable
            // transaction.
            IgnoreErrorsInsideNode = !IgnoreErrorsInsideNode;
        }

        /// <summary>
        /// Handles the execute command for IgnoreErrorsInsideNode.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleIgnoreErrorsInsideNode(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // This handler looks for PropertyNodeViewModel, not the base type, so plain
            // BasePropertyNodeViewModel selections are ignored.
            PropertyNodeViewModel vm = selection.OfType<PropertyNodeViewModel>().FirstOrDefault();

            if (vm != null)
            {
                vm.ProcessIgnoreErrorsFromNode();
            }
        }

        /// <summary>
        /// Handles the can execute command for IgnoreErrorsInsideNode.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>Returns Visibility of CommandParameter</returns>
        private static bool HandleCanIgnoreErrorsInsideNode(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            PropertyNodeViewModel propertyNodeViewModel =
                selection.OfType<PropertyNodeViewModel>().FirstOrDefault();
            ICheckableCommandParameter checkedParameter = parameter as ICheckableCommandParameter;
            bool isVisible = false;
            if (checkedParameter != null)
            {
                if (propertyNodeViewModel?.Model != null)
                {
                    // The asset provider for the node's instance type can veto the toggle
                    // completely. In that case it stays hidden whatever the error terminal state.
                    if (!PropertyNodeAssetProviderForTypeHelpers.GetPropertyNodeAssetProviderForType(propertyNodeViewModel.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(propertyNodeViewModel, propertyNodeViewModel.Model.InstanceDataType)).CanEnableIgnoreErrorsInsideNodeCommand())
                    {
                        isVisible = false;
                    }
                    else
                    {
                        // The toggle is offered only while the error-in terminal exists and is
                        // visible.
                        isVisible = propertyNodeViewModel.Model.ErrorInTerminal != null && propertyNodeViewModel.Model.ErrorInTerminal.Visible;
                    }

                    // The check mark shows the model value only while the toggle is visible, so a
                    // hidden command never appears checked.
                    checkedParameter.IsChecked = isVisible && propertyNodeViewModel.IgnoreErrorsInsideNode;
                }
            }

            return isVisible;
        }

        /// <summary>
        /// Handles the execute command for SetAllToWrite.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleAllWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Each selected node opens its own transaction, so several nodes produce several undo
            // steps.
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                vm.SetAllToWrite();
            }
        }

        /// <summary>
        /// Handles the can execute command for SetAllToWrite.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>Can Execute returns Boolean if node contains one terminal that is not read</returns>
        private static bool HandleCanAllWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                // The command is enabled if any selected node has at least one terminal that can
                // be written. It does not check whether every terminal is already writing.
                if (vm.Model.PropertyItemTerminalsInSourceModelOrder.Any(
                    item => item.PossibleActions.HasWrite()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all items to write.
        /// </summary>
        public void SetAllToWrite()
        {
            using (var transaction = this.TransactionManager.BeginTransaction(
                SetAllToWriteCommand.LabelTitle,
                TransactionPurpose.User))
            {
                // Terminals that can't be written keep their current action. All changes share one
                // transaction, so one undo reverts the whole batch.
                Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasWrite()).ForEach(item =>
                {
                    item.Action = NIFieldAccessPolicies.Write;
                });

                transaction.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for SetAllToRead.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleAllRead(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                vm.SetAllToRead();
            }
        }

        /// <summary>
        /// Handles the can execute command for SetAllToRead.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>Can Execute returns Boolean if node contains one terminal that is not write</returns>
        private static bool HandleCanAllRead(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                if (vm.Model.PropertyItemTerminalsInSourceModelOrder.Any(
                    item => item.PossibleActions.HasRead()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all items to read.
        /// </summary>
        public void SetAllToRead()
        {
            using (var transaction = this.TransactionManager.BeginTransaction(
                SetAllToReadCommand.LabelTitle,
                TransactionPurpose.User))
            {
                Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasRead()).ForEach(item =>
                {
                    item.Action = NIFieldAccessPolicies.Read;
                });

                transaction.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for SetAllToReset.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleAllReset(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                vm.SetAllToReset();
            }
        }

        /// <summary>
        /// Handles the can execute command for SetAllToReset.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>Can Execute returns Boolean if node contains one terminal that is not reset</returns>
        private static bool HandleCanAllReset(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            foreach (BasePropertyNodeViewModel vm in selection.OfType<BasePropertyNodeViewModel>())
            {
                if (vm.Model.PropertyItemTerminalsInSourceModelOrder.Any(
                    item => item.PossibleActions.HasReset()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets all items to reset.
        /// </summary>
        public void SetAllToReset()
        {
            using (var transaction = this.TransactionManager.BeginTransaction(
                SetAllToResetCommand.LabelTitle,
                TransactionPurpose.User))
            {
                Model.PropertyItemTerminalsInSourceModelOrder.Where(item => item.PossibleActions.HasReset()).ForEach(item =>
                {
                    item.Action = NIFieldAccessPolicies.Reset;
                });

                transaction.Commit();
            }
        }

        /// <summary>
        /// Handles the execute command for PropertyNodeMode.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        private static void HandleNodeMode(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            BasePropertyNodeViewModel vm =
                selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();
            if (vm != null)
            {
                using (IActiveTransaction t =
                    vm.TransactionManager.BeginTransaction(NodeModeHeaderCommand.LabelTitle, TransactionPurpose.User))
                {
                    // The parameter must be a ChoiceCommandParameter whose Chosen value is a
                    // PropertyNodeMode. Any other type throws an InvalidCastException here.
                    vm.Mode = (PropertyNodeMode)((ChoiceCommandParameter)parameter).Chosen;
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Handles the Can Execute command for Node Mode.
        /// </summary>
        /// <param name="parameter">Command parameter object associated with the command being
        /// executed.</param>
        /// <param name="selection">Selected ViewModels.</param>
        /// <param name="host">The Composition Host.</param>
        /// <param name="site">The Diagram Edit Site.</param>
        /// <returns>Whether the node mode command can be executed</returns>
        private static bool CanExecuteNodeModeHeader(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            BasePropertyNodeViewModel vm =
                selection.OfType<BasePropertyNodeViewModel>().FirstOrDefault();
            if (vm != null)
            {
                ((ChoiceCommandParameter)parameter).Chosen = vm.Mode;
                // Choices are built only once for each parameter instance, and the command is
                // always enabled.
                if (((ChoiceCommandParameter)parameter).Choices == null)
                {
                    ((ChoiceCommandParameter)parameter).Choices = new ChoiceCommandParameterChoice[]
                    {
                        new ChoiceCommandParameterChoice(PropertyNodeMode.Instance, null, "Instance Properties"),
                        new ChoiceCommandParameterChoice(PropertyNodeMode.Shared, null, "Shared Properties")
                    };
                }
            }

            return true;
        }

        /// <summary>
        /// Get the Name of Model
        /// </summary>
        public override string Name
        {
            get
            {
                // A model without a host can't produce instance documentation, so the type name is
                // used instead.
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

        /// <summary>
        /// Determines if the command is in a read-only mode.
        /// </summary>
        /// <param name="command">Command to check.</param>
        /// <returns>True if read only. False otherwise.</returns>
        private static bool IsReadOnlyNodeCommand(ICommandParameter command)
        {
            // command is dereferenced without a null check, so callers must pass a non-null
            // parameter.
            DiagramControl diagramControl = command.AssociatedVisual.CommandTarget as DiagramControl;
            if (diagramControl != null)
            {
                // The designer of the diagram control decides read-only state. When no diagram
                // control is the command target, the node counts as editable.
                DesignerEditControlViewModel vm = DesignerEditControl.GetDesigner(diagramControl.ViewModel);
                return vm.EditControl != null && vm.EditControl.IsReadOnly;
            }

            return false;
        }

        /// <summary>
        /// Called when an element in the model changes.
        /// </summary>
        /// <param name="modelElement">The model element the notification occurred on.</param>
        /// <param name="propertyName">The name of the property that changed, or null if a multiple properties
        /// changed on the element.</param>
        /// <param name="transactionItem">The transaction item that triggered the notification.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A change of instance type affects the name, icon, filters and sub-item state, so all
            // derived values are refreshed. The active-property sync has to run before the
            // Show/Can notifications so the view reads the updated state.
            if (propertyName == nameof(Node.InstanceDataType))
            {
                this.NotifyPropertyChanged(nameof(this.Name));
                this.NotifyPropertyChanged(nameof(this.IconData));
                this.NotifyPropertyChanged(nameof(this.ListViewHeaderHeight));
                this.NotifyPropertyChanged(nameof(this.HeaderTextVisible));
                this.UpdateFilterMenuItems();
                this.UpdateActivePropertyFromModel();
                this.NotifyPropertyChanged(nameof(this.ShowFilterConfiguration));
                this.NotifyPropertyChanged(nameof(this.ShowSubItemConfiguration));
                this.NotifyPropertyChanged(nameof(this.CanConfigureSubItems));
                this.NotifyPropertyChanged(nameof(this.CanSelectSubItems));

                this.InvalidateRender();
            }
            else if (propertyName == nameof(BasePropertyNode.IgnoreErrorsInsideNode))
            {
                // The render is invalidated twice in a row here.
                this.InvalidateRender();
                this.InvalidateRender();
            }
            else if (propertyName == nameof(BasePropertyNode.FilterIdentifier))
            {
                // The root filter menu item shows the current filter name, so it is renamed when
                // the filter changes.
                this.FilterMenuItems.First().Text = this.Model.FilterDocumentation.Name;
                this.UpdateActivePropertyFromModel();
                this.NotifyPropertyChanged(nameof(this.ListViewHeaderHeight));
                this.NotifyPropertyChanged(nameof(this.ShowSubItemConfiguration));
                this.NotifyPropertyChanged(nameof(this.CanConfigureSubItems));
                this.NotifyPropertyChanged(nameof(this.CanSelectSubItems));

                this.InvalidateRender();
            }
            else if (propertyName == nameof(BasePropertyNode.SubItems))
            {
                // A sub-item string edited outside the drop-down is reconciled with the selection
                // mode.
                this.OnSubItemStringChanged();
                this.InvalidateRender();
            }
            else if (propertyName == nameof(BasePropertyNode.HasSubItemTerminal))
            {
                // The sub-item terminal is observed so that its DataType changes reach the branch
                // below and refresh the type brush.
                this.AddSubItemTerminalObserver();
                this.NotifyPropertyChanged(nameof(this.ListViewHeaderHeight));
                this.NotifyPropertyChanged(nameof(this.ShowSubItemConfiguration));
                this.NotifyPropertyChanged(nameof(this.HasSubItemTerminal));
                this.NotifyPropertyChanged(nameof(this.SubItemDataTypeBrush));

                this.InvalidateRender();
            }
            else if (modelElement == this.Model.SubItemTerminal && propertyName == nameof(Terminal.DataType))
            {
                this.NotifyPropertyChanged(nameof(this.SubItemDataTypeBrush));

                this.InvalidateRender();
            }
            else if (propertyName == nameof(DiagramNode.Bounds))
            {
                // The background brush depends on the node's bounds, so a resize re-resolves it.
                this.NotifyPropertyChanged(nameof(this.ListViewBackgroundBrush));
            }
        }

        /// <summary>
        /// Gets a collection of 9Grids to be rendered for representing the InstanceDataType of the Property Node.
        /// </summary>
        protected virtual IEnumerable<NineGridData> InstanceTypeImageData
        {
            get
            {
                NineGridData imageData;

                // Types with specific documentation draw their own properties image at the current
                // zoom. The rest fall back to the generic property node icon.
                if (this.Model.UseSpecificInstanceTypeDocumentation)
                {
                    imageData = this.Host.GetSharedExportedValue<StockDiagramUIResources>()
                                  .GetTypeAssets(this, this.Model.InstanceDataType)
                                  .GetPropertiesImage(this.EditControl.WindowZoom);

                    imageData.VerticalAlignment = VerticalAlignment.Stretch;
                    imageData.HorizontalAlignment = HorizontalAlignment.Stretch;
                }
                else
                {
                    imageData = new ViewModelIconData(this) { ImageUri = this.ForegroundUri };
                }

                return new OneItemEnumerable<NineGridData>(imageData);
            }
        }

        /// <summary>
        /// Gets the uri for the image to represent the foreground for this node. Returns
        /// the uri for the implicit background.
        /// </summary>
        /// <value>The foreground uri.</value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PropertyNode");
            }
        }

        /// <summary>
        /// Gets a collection of 9Grids to be rendered for the node in IconView.
        /// </summary>
        /// <value>Data to render property node.</value>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                return this.InstanceTypeImageData;
            }
        }

        /// <summary>
        /// Gets RenderData required to draw this node in non-palette mode.
        /// </summary>
        /// <value>The render data.</value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Nothing is drawn outside icon view, so the sequence is empty there.
                if (this.IsIconView)
                {
                    ViewModelImageData backgroundData = new ViewModelImageData(this);
                    backgroundData.ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background");
                    backgroundData.HorizontalAlignment = HorizontalAlignment.Stretch;
                    backgroundData.VerticalAlignment = VerticalAlignment.Stretch;
                    backgroundData.Stretch = Stretch.Fill;
                    // The body background starts below the header, so the top margin equals
                    // HeaderHeight.
                    backgroundData.Margin = new Thickness(0, this.HeaderHeight, 0, 0);
                    backgroundData.Slicing = new Thickness(5, 0, 5, 5);

                    yield return backgroundData;

                    NineGridData headerBackgroundData = new NineGridData();
                    headerBackgroundData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_Header_Background_9Grid.xml");
                    headerBackgroundData.HorizontalAlignment = HorizontalAlignment.Stretch;
                    headerBackgroundData.VerticalAlignment = VerticalAlignment.Stretch;
                    headerBackgroundData.Stretch = Stretch.Fill;
                    // The header and wrench parts are confined to the header band. A bottom margin
                    // of Height minus HeaderHeight leaves them HeaderHeight tall, for example 80 −
                    // 20 = 60.
                    headerBackgroundData.Margin = new Thickness(0, 0, 0, this.Height - this.HeaderHeight);

                    headerBackgroundData.Slicing = new Thickness(5, 5, 5, 1);
                    yield return headerBackgroundData;

                    NineGridData nineGridData = new NineGridData();
                    nineGridData.VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_wrench_9Grid.xml");
                    nineGridData.HorizontalAlignment = HorizontalAlignment.Center;
                    nineGridData.VerticalAlignment = VerticalAlignment.Center;
                    nineGridData.Margin = new Thickness(0, 0, 0, this.Height - this.HeaderHeight);

                    yield return nineGridData;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is allowed to show the filter configuration.
        /// </summary>
        /// This determines if the header shows filter configuration buttons on diagram.
        public bool ShowFilterConfiguration
        {
            get
            {
                return Model.ShowFilterConfiguration;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is allowed to show the sub item configuration. 
        /// </summary>
        /// This determines if the header shows sub item configuration buttons on diagram 
        public bool ShowSubItemConfiguration
        {
            get
            {
                return Model.ShowSubItemConfiguration;
            }
        }

        /// <summary>
        /// Gets a value indicating whether sub items can be configured.
        /// </summary>
        /// This determines if sub item drop down can be shown in property pane.
        public bool CanConfigureSubItems
        {
            get
            {
                return Model.Filter.SubItemKind != null;
            }
        }

        /// <summary>
        /// Back end String representing the selected filter kind.
        /// </summary>
        public string Filter
        {
            get { return this.Model.FilterIdentifier; }

            set
            {
                using (IActiveTransaction t = this.TransactionManager.BeginTransaction("View Model Set Attribute Filter", TransactionPurpose.User))
                {
                    // The change notification is raised inside the transaction, before the commit.
                    this.Model.FilterIdentifier = value;
                    this.NotifyPropertyChanged(nameof(this.Filter));
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the current Mode.
        /// </summary>
        /// <value>Property node mode.</value>
        public PropertyNodeMode Mode
        {
            get
            {
                return this.Model.Mode;
            }

            set
            {
                using (IActiveTransaction t =
                    this.TransactionManager.BeginTransaction("View Model Set Attribute Mode", TransactionPurpose.User))
                {
                    this.Model.Mode = value;
                    this.NotifyPropertyChanged(nameof(this.Mode));
                    t.Commit();
                }
            }
        }

        /// <summary>
        /// Creates the BasePropertyNodeViewModel Context Help Services
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // The help service starts with an empty help id. The id is resolved on demand from the
            // instance type's assets.
            this.SetService<IContextHelpInfoService>(new PropertyNodeContextHelpInfoService(this, string.Empty, this.Element.Documentation.InstanceName, true));
            this.SetService<IContextHelpHtmlService>(new PropertyNodeContextHelpHtmlService(this));
        }

        /// <summary>
        /// Class executes GetHelpIdFromListView for the NodeViewModel.
        /// </summary>
        private sealed class PropertyNodeContextHelpInfoService : NodeContextHelpInfoService
        {
            private readonly BasePropertyNodeViewModel _viewModel;

            public PropertyNodeContextHelpInfoService(BasePropertyNodeViewModel viewModel, string helpId, string displayName, bool providesContextHelp)
                : base(viewModel, helpId, displayName, providesContextHelp)
            {
                this._viewModel = viewModel;
            }

            protected override string GetHelpIdFromListView(PlatformVisual view, NodeListViewControl listView, UIPosition mousePosition)
            {
                PropertyNodeHelpIdVisitor propertyNodeHelpIdVisitor = new PropertyNodeHelpIdVisitor(
                    _viewModel.Host.GetSharedExportedValue<StockDiagramUIResources>()
                              .GetTypeAssets(this._viewModel, this._viewModel.Model.InstanceDataType));
                // A position that maps to an item gives an item-specific help id. Otherwise the
                // base list-view lookup is used.
                string helpIdPrefix = propertyNodeHelpIdVisitor.Visit(this._viewModel, mousePosition);

                if (!string.IsNullOrEmpty(helpIdPrefix))
                {
                    return HelpCommonHelpers.CreateFullHelpIdWithMoc(helpIdPrefix, this._viewModel);
                }

                return base.GetHelpIdFromListView(view, listView, mousePosition);
            }

            public override string GetHelpId()
            {
                var helpId = this._viewModel.Host.GetSharedExportedValue<StockDiagramUIResources>()
                                 .GetTypeAssets(this._viewModel, this._viewModel.Model.InstanceDataType)
                                 .HelpId;

                // The type-specific help id is used when it exists, prefixed for property nodes.
                // Otherwise the base id is used.
                return string.IsNullOrEmpty(helpId) ? base.GetHelpId()
                                                    : this._viewModel.Model.PrefixHelpIdWithPropertyNode(helpId);
            }

            public override string GetHelpId(UIPosition mousePosition)
            {
                PlatformVisual parent = this._viewModel.View;
                NodeListViewControl listView = parent.Visual as NodeListViewControl;

                if (listView != null)
                {
                    return GetHelpIdFromListView(parent, listView, mousePosition);
                }

                return this.GetHelpId();
            }

            /// <summary>
            /// Retrieves the user created documentation using the visitor to determine the message mapped to the current position.
            /// It returns just the context help but no actions, string returned is an empty string.
            /// </summary>
            /// <param name="type">ContextHelpType string.</param>
            /// <param name="mousePosition">UIPosition of the context help command.</param>
            /// <returns>Task of the context help string.</returns>
            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                var contextHelpVisitor = new PropertyNodeContextHelpVisitor(this._viewModel.Model.GetTypeAssetProvider(this._viewModel.Model.InstanceDataType));
                var chName = contextHelpVisitor.Visit(this._viewModel, mousePosition);

                var tcs = new TaskCompletionSource<string>();
                // The result is available at once. Only the context-help type returns the visited
                // name, and other types get an empty string.
                tcs.SetResult(type == HelpTypes.ContextHelp ? chName : string.Empty);
                return tcs.Task;
            }
        }

        /// <summary>
        /// Class for Provideing HTML for context help.
        /// </summary>
        private sealed class PropertyNodeContextHelpHtmlService : IContextHelpHtmlService
        {
            private readonly BasePropertyNodeViewModel _viewModel;

            public PropertyNodeContextHelpHtmlService(BasePropertyNodeViewModel nodeViewModel)
            {
                this._viewModel = nodeViewModel;
            }

            /// <summary>
            /// Gets the html string to display in front of the context help,
            /// Used to remove the name of the object under the mouse pointer when mouse over other items on the item.
            /// in property or invoke node.
            /// </summary>
            public string ContextHelpHtmlHeader
            {
                get
                {
                    // The header text depends on where the mouse is when it is read, so it is
                    // worked out again on each access.
                    UIPosition currentPosition = UIPosition.GetCurrentMousePosition(this._viewModel.View);
                    PropertyNodeNameVisitor propertyNodeNameVisitor = new PropertyNodeNameVisitor();
                    return propertyNodeNameVisitor.Visit(this._viewModel, currentPosition);
                }
            }
        }

        #region Sub Item and Filter Configuration

        /// <summary>
        /// Gets items for the FilterMenu MenuItems
        /// </summary>
        public ObservableCollection<PropertyNodeFilterMenuItemViewModel> FilterMenuItems
        {
            get
            {
                if (this._filterMenuItems == null)
                {
                    this._filterMenuItems = new ObservableCollection<PropertyNodeFilterMenuItemViewModel>();
                }

                // The root item is created lazily and always exists once the getter has run.
                // UpdateFilterMenuItems and ModelPropertyChanged rely on First() succeeding.
                if (!this._filterMenuItems.Any())
                {
                    // Create root item first before adding any sub item on MenuItems.
                    this._filterMenuItems.Add(new PropertyNodeFilterMenuItemViewModel(
                        this.Model.FilterDocumentation.Name,
                        null,
                        null)
                    {
                        MouseOverAction = (itemViewModel, isMouseOver) =>
                        {
                            this.MouseOverFilter = isMouseOver ? this.Model.FilterIdentifier : null;
                        }
                    }
                    );
                }

                return this._filterMenuItems;
            }
        }

        /// <summary>
        /// Updates the filter menu items.
        /// </summary>
        private void UpdateFilterMenuItems()
        {
            this.FilterMenuItems.First().Text = this.Model.FilterDocumentation.Name;
            // The child items are rebuilt from scratch each time, so calling this again does not
            // create duplicates.
            this.FilterMenuItems.First().MenuItems.Clear();

            // All filter items share one command. Choosing an item sets Filter, which starts its
            // own transaction.
            RelayCommand command = new RelayCommand((obj) =>
            {
                PropertyNodeFilterMenuItemViewModel selectedFilter = obj as PropertyNodeFilterMenuItemViewModel;
                if (selectedFilter != null)
                {
                    this.Filter = selectedFilter.Identifier;
                }
            });

            PropertyNodeFilterMenuItemViewModel advancedMenuItem =
                new PropertyNodeFilterMenuItemViewModel(
                    LocalizedStrings.PropertyNodeFilterMenu_Advanced,
                    null,
                    null);

            // Only visible filters are listed. Advanced ones are gathered under a submenu, which
            // is added only if it has at least one entry.
            foreach (IPropertyNodeFilter filter in this.Model.TypeHelper.GetFilters(this.Model.InstanceDataType, false).Where(filter => filter.Options.IsVisible()))
            {
                PropertyNodeFilterMenuItemViewModel item = new PropertyNodeFilterMenuItemViewModel(
                    this.Model.GetNameForFilter(filter.Identifier),
                    filter.Identifier,
                    command)
                {
                    MouseOverAction = (itemViewModel, isMouseOver) =>
                    {
                        PropertyNodeFilterMenuItemViewModel vm = itemViewModel as PropertyNodeFilterMenuItemViewModel;
                        if (vm != null)
                        {
                            this.MouseOverFilter = isMouseOver ? vm.Identifier : null;
                        }
                    }
                };

                if (filter.Options.IsAdvanced())
                {
                    advancedMenuItem.MenuItems.Add(item);
                }
                else
                {
                    this.FilterMenuItems.First().MenuItems.Add(item);
                }
            }

            if (advancedMenuItem.MenuItems.Any())
            {
                this.FilterMenuItems.First().MenuItems.Add(advancedMenuItem);
            }
        }

        /// <summary>
        /// Gets a value indicating whether sets the context menu items based on the Shown filter.
        /// </summary>
        /// This determines if the NodeMode Dialogue appears when property node contains an unspecified filter
        /// Unspecified Filter requires user to select one of the filters specified in <see cref="PropertyNodeFilters"/> on diagram
        /// For all other pilter node mode is satisfied at the compile level.
        public bool CanSpecifySubItemsOnDiagram
        {
            get
            {
                return this.Model.Filter.CanSpecifySubItemsOnDiagram();
            }
        }

        /// <summary>
        /// Gets a value indicating whether connector pane is available for the property node configuration.
        /// </summary>
        public bool CanSelectSubItems
        {
            get
            {
                return this.Model.Filter.SubItemKind != null && this.Model.Filter.KnownSubItems != null && this.Model.Filter.KnownSubItems.Any();
            }
        }

        /// <summary>
        /// Gets the items for Active property Mode ComboBox MenuItems
        /// </summary>
        public ObservableCollection<ActivePropertyModeViewModel> ActivePropertyModes
        {
            get
            {
                // The three modes are built once. WireInSubItemMode and the other lookups use
                // First() and depend on each of them being present.
                if (this._activePropertyModes == null)
                {
                    this._activePropertyModes = new ObservableCollection<ActivePropertyModeViewModel>();

                    Action<ActivePropertyViewModelBase, bool> mouseOverAction = (vm, isMouseOver) =>
                        {
                            this.MouseOverActiveProperty = isMouseOver;
                        };

                    // Enabled state is captured here at creation time.
                    // UpdateActivePropertyFromModel refreshes it later.
                    ActivePropertyModeViewModel wireModeMenuItem = new ActivePropertyModeViewModel(
                        ActivePropertyMode.Wire,
                        this.CanSpecifySubItemsOnDiagram)
                    {
                        MouseOverAction = mouseOverAction
                    };

                    ActivePropertyModeViewModel defaultUnwiredMenuItem = new ActivePropertyModeViewModel(
                        ActivePropertyMode.DefaultUnwired,
                        true)
                    {
                        MouseOverAction = mouseOverAction
                    };

                    ActivePropertyModeViewModel selectMenuItem = new ActivePropertyModeViewModel(
                        ActivePropertyMode.Select,
                        this.CanSelectSubItems)
                    {
                        MouseOverAction = mouseOverAction
                    };

                    this._activePropertyModes.Add(wireModeMenuItem);
                    this._activePropertyModes.Add(defaultUnwiredMenuItem);
                    this._activePropertyModes.Add(selectMenuItem);
                }

                return this._activePropertyModes;
            }
        }

        /// <summary>
        /// Gets the value of wire at run-time for the property node
        /// </summary>
        private ActivePropertyModeViewModel WireInSubItemMode
        {
            get
            {
                return this.ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.Wire);
            }
        }

        /// <summary>
        /// Gets the value of default unwired subitem
        /// </summary>
        private ActivePropertyModeViewModel DefaultUnwiredSubItemMode
        {
            get
            {
                return this.ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.DefaultUnwired);
            }
        }

        /// <summary>
        /// Gets the value a select sub item mode
        /// </summary>
        private ActivePropertyModeViewModel SelectSubItemMode
        {
            get
            {
                return this.ActivePropertyModes.First(m => m.Mode == ActivePropertyMode.Select);
            }
        }

        /// <summary>
        /// Gets or sets the selected item of the Property Modes
        /// </summary>
        public ActivePropertyModeViewModel SelectedActivePropertyMode
        {
            get
            {
                return this._selectedActivePropertyMode;
            }

            set
            {
                // A null value gets past the equality check and fails at the switch, so callers
                // must pass one of the ActivePropertyModes entries.
                if (value != this._selectedActivePropertyMode)
                {
                    this._selectedActivePropertyMode = value;
                    // Select mode leaves the sub-item checkboxes as they are. The user picks them
                    // one by one.
                    switch (this._selectedActivePropertyMode.Mode)
                    {
                        // When DefaultUnwired selected, all sub items should be selected and dropdown list should be closed for the user to see diagram.
                        case ActivePropertyMode.DefaultUnwired:
                            // Each IsSelected change raises OnSubItemSelectionChanged, which
                            // updates SelectedSubItems and may open transactions before the final
                            // update below.
                            this.SetAllSubItemsState(true);
                            this.IsActivePropertyDropDownOpen = false;
                            break;
                        // When Wire selected, all sub items should be unselected and dropdown list should be closed for the user to see diagram.
                        case ActivePropertyMode.Wire:
                            this.SetAllSubItemsState(false);
                            this.IsActivePropertyDropDownOpen = false;
                            break;
                            // Select case is just delegated to user action to select the sub items they want to define.
                    }

                    // Regenerate a new sub item string as the value in the combobox is changed.
                    this.TransactUpdateSubItemString();
                    this.NotifyPropertyChanged(nameof(this.IsActivePropertyDropDownOpen));
                    this.NotifyPropertyChanged(nameof(this.SelectedActivePropertyMode));
                    this.NotifyPropertyChanged(nameof(this.IsSubItemSelectionEnabled));
                }
            }
        }

        /// <summary>
        /// Gets SubItem view model list.
        /// If they are selected, it returns the list of selected SubItems, otherwise it wires in.
        /// </summary>
        public ObservableCollection<SubItemViewModel> SubItems
        {
            get
            {
                // The collection is created on first access and kept for later calls.
                return this._subItems = this._subItems ?? new ObservableCollection<SubItemViewModel>();
            }
        }

        /// <summary>
        /// Gets the value indicating whether the Property Node contains HasSubItemTerminal set to true.
        /// </summary>
        public bool HasSubItemTerminal
        {
            get
            {
                return this.Model.HasSubItemTerminal;
            }
        }

        /// <summary>
        /// Gets the selected sub items list.
        /// </summary>
        private List<string> SelectedSubItems
        {
            get
            {
                return this._selectedSubItems = this._selectedSubItems ?? new List<string>();
            }
        }

        /// <summary>
        /// Gets the value indicating whether the combobox to udpate the Selection Mode of the SubItems should appear on
        /// diagram for the given Property Node
        /// </summary>
        public bool IsSubItemSelectionEnabled
        {
            get
            {
                return this.SelectedActivePropertyMode != null && this.SelectedActivePropertyMode.Mode == ActivePropertyMode.Select;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Property Mode Drop-Down is showing currently or not.
        /// </summary>
        public bool IsActivePropertyDropDownOpen
        {
            get;
            set;
        }

        /// <summary>
        /// Gets Subitem DataType Brush
        /// This decoration is used to show the datatype of the SubItem input terminal.
        /// </summary>
        public Brush SubItemDataTypeBrush
        {
            get
            {
                var subItemTerminal = this.Model.SubItemTerminal;
                if (subItemTerminal != null)
                {
                    return (Brush)this.Host.GetSharedExportedValue<StockDiagramUIResources>()
                                     .GetTypeAssets(null, subItemTerminal.DataType)
                                     .SolidColor;
                }

                return PlatformBrushes.NIBlackBrush;
            }
        }

        /// <summary>
        /// Gets or sets the filter the mouse is over - used to provide visual feedback.
        /// </summary>
        public string MouseOverFilter { get; set; }

        /// <summary>
        /// Gets or sets the sub item the mouse if over - used to provide visual feedback.
        /// </summary>
        public string MouseOverSubItem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the mouse is over the ActiveProperty - Node Mode dropdown, used to provide visual feedback.
        /// </summary>
        public bool MouseOverActiveProperty { get; set; }

        /// <summary>
        /// Gets a command executed when the mouse is over the ActiveProperty - Node Mode dropdown.
        /// </summary>
        public ICommand MouseOverActivePropertyCommand
        {
            get
            {
                // A new command is created on every read. The parameter must be a boxed bool, or
                // the cast throws.
                return new RelayCommand(isMouseOver =>
                {
                    MouseOverActiveProperty = (bool)isMouseOver;
                });
            }
        }

        /// <summary>
        /// This function automatically selects or deselects all sub items based on
        /// the input boolean.
        /// </summary>
        /// <param name="selected">Boolean value
        /// true: Select all sub items
        /// false: Deselect all sub items </param>
        private void SetAllSubItemsState(bool selected)
        {
            // Clear all sub items first
            foreach (var subItemVM in this.SubItems)
            {
                // Everything is cleared before the optional select-all, so each item ends in the
                // requested state however it started.
                subItemVM.IsSelected = false;
            }

            // If true, select all sub items
            if (selected)
            {
                foreach (var subItemVM in this.SubItems)
                {
                    subItemVM.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Generates sub item string to be stored in the model.
        /// </summary>
        /// <param name="mode">SubItem Selector Mode in Property Node.</param>
        /// <param name="selectedSubItems">List of SubItems.</param>
        /// <returns>Sub item string to be stored in the model.</returns>
        private string GenerateSubItemString(ActivePropertyMode mode, IEnumerable<string> selectedSubItems)
        {
            switch (mode)
            {
                // String will be empty when Default Unwired is on.
                case ActivePropertyMode.DefaultUnwired: return string.Empty;
                //  When Select mode is chosen call the SubItemKind function GenerateSubItemString
                case ActivePropertyMode.Select: return Model.Filter.SubItemKind.GenerateSubItemString(selectedSubItems);
                    // Desired semantics of wire in mode is to remove subitems constant value as string.
                case ActivePropertyMode.Wire: return null;
                // An unknown mode throws an InvalidEnumArgumentException.
                default: throw new InvalidEnumArgumentException("Unknown ActivePropertyMode");
            }
        }

        /// <summary>
        /// Generates a new sub item string for Property Nodes and
        /// updates the subitem string for the node model using a transaction.
        /// </summary>
        private void TransactUpdateSubItemString()
        {
            string newSubItemString = this.GenerateSubItemString(this.SelectedActivePropertyMode.Mode, this.SelectedSubItems);

            // The model is written only when the string actually differs. This avoids empty
            // transactions and stops the change notification from feeding back into
            // OnSubItemStringChanged.
            if (newSubItemString != this.Model.SubItems)
            {
                using (IActiveTransaction transaction = this.Model.TransactionManager.BeginTransaction("Update property node subitem string.", TransactionPurpose.User))
                {
                    this.Model.SubItems = newSubItemString;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Syncs the <see cref="BasePropertyNodeViewModel"/> properties with the state
        /// of the underlying model.
        /// This should be called when any synced properites are updated (filter or subitem changes, etc).
        /// Does not notify the view of any change.
        /// </summary>
        private void UpdateActivePropertyFromModel()
        {
            // Nodes whose filter has no sub-item kind skip all sub-item state. WireInSubItemMode
            // and the other lookups below are only reached when there is a kind.
            if (!this.CanConfigureSubItems)
            {
                return;
            }

            this.UpdateSubItemSelectionText();

            // Wire mode is enabled only if sub items can be specified on the diagram.
            WireInSubItemMode.IsEnabled = CanSpecifySubItemsOnDiagram;

            // SelectMode is enabled only if the input subitem constant is specified for the current node.
            SelectSubItemMode.IsEnabled = CanSelectSubItems;

            // Update the collections of sub items.
            this.UpdateSubItems();

            // We may need to update the selection box text if our SubItemType string was updated without us doing anything.
            // Example: When someone resizes a string function node after customizing it without this, the "subitem" string wouldn't update itself.
            // (Design decision to update though, this call is not required.)
            if (this.SelectedActivePropertyMode.Mode == ActivePropertyMode.Select)
            {
                // SelectedActivePropertyMode has been set by UpdateSubItems just above, so it is
                // not null at this point.
                this.SelectedActivePropertyMode.SelectionBoxText = this.Model.Filter.SubItemKind.GenerateSubItemString(this.SelectedSubItems);
            }
        }

        /// <summary>
        /// Updates the strings for the sub item selection active properties and drop-down.
        /// Doesn't notify anything and doesn't do much in terms of any other logic,
        /// just an update of display strings.
        /// </summary>
        private void UpdateSubItemSelectionText()
        {
            // A missing kind name falls back to empty strings. An empty unwired name switches to
            // the "All" texts built from the wired name.
            string unwiredText = this.Model.SubItemKindName == null ? string.Empty : this.Model.SubItemKindName.UnwiredName;
            string wiredText = this.Model.SubItemKindName == null ? string.Empty : this.Model.SubItemKindName.WiredName;

            if (!string.IsNullOrEmpty(unwiredText))
            {
                this.DefaultUnwiredSubItemMode.Text = unwiredText;
                this.DefaultUnwiredSubItemMode.SelectionBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_Select, unwiredText);
            }
            else
            {
                this.DefaultUnwiredSubItemMode.Text = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertyComboBoxItem_All, wiredText);
                this.DefaultUnwiredSubItemMode.SelectionBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_All, wiredText);
            }

            // These two are sameregardless to type helpers because
            // wired semantics are always the same.
            this.WireInSubItemMode.Text = LocalizedStrings.ActivePropertyComboBoxItem_Wire;
            this.WireInSubItemMode.SelectionBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertySelectionBoxText_Wire, wiredText);
            this.SelectSubItemMode.Text = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ActivePropertyComboBoxItem_Select, wiredText);
        }

        /// <summary>
        /// Update SubItems that shows up on the Property Node selection list and the input terminal.
        /// It syncs the selection mode with the sub items.
        /// </summary>
        private void UpdateSubItems()
        {
            // Both collections are cleared before they are refilled, so the SelectedSubItems
            // parsed from the model decide the check state of the new sub-item view models.
            this.SubItems.Clear();
            this.SelectedSubItems.Clear();

            // Update selected sub items list.
            this.UpdateSelectedSubItems();

            // Create sub items.
            this.CreateSubItems();
        }

        /// <summary>
        /// Updates SelectSubItems selection box based on the SubItems
        /// setting this will show the sub item string. It is output from DFIR to the given Property Node.
        /// </summary>
        private void UpdateSelectedSubItems()
        {
            // Null indicates No Subitem constant
            if (this.Model.SubItems == null)
            {
                // Setting the mode through the property runs SetAllSubItemsState and
                // TransactUpdateSubItemString. Because the lists were just cleared, the string it
                // generates normally matches the model and nothing is written.
                this.SelectedActivePropertyMode = this.WireInSubItemMode;
                return;
            }
            else if (this.Model.SubItems.Length == 0)
            {
                // Empty prototype constant
                if (this.CanSelectSubItems)
                {
                    // An empty string means every known sub-item counts as selected. They are
                    // listed only when known sub-items exist.
                    this.SelectedSubItems.AddRange(this.Model.Filter.KnownSubItems);
                }

                this.SelectedActivePropertyMode = this.DefaultUnwiredSubItemMode;
            }
            else
            {
                // Any other string is parsed by the sub-item kind, and the result drives Select
                // mode.
                this.SelectedSubItems.AddRange(this.Model.Filter.SubItemKind.ParseSubItemString(this.Model.SubItems));
                this.SelectedActivePropertyMode = this.SelectSubItemMode;
            }
        }

        /// <summary>
        /// Creates sub items of the Property Node.
        /// </summary>
        private void CreateSubItems()
        {
            if (this.CanSelectSubItems)
            {
                foreach (string item in this.Model.Filter.KnownSubItems)
                {
                    // The handler is attached after construction, so the initial IsSelected value
                    // doesn't trigger a model update.
                    var subItemViewModel = new SubItemViewModel(item, this.SelectedSubItems.Contains(item))
                    {
                        MouseOverAction =
                                (itemViewModel, isMouseOver) =>
                                    {
                                        SubItemViewModel vm = itemViewModel as SubItemViewModel;
                                        if (vm != null)
                                        {
                                            this.MouseOverSubItem = isMouseOver ? vm.SubItem : null;
                                        }
                                    }
                    };

                    // Property changed for IsSelected, output new SubItem string when user clicks on the sub item check box.
                    subItemViewModel.PropertyChanged += this.OnSubItemSelectionChanged;

                    this.SubItems.Add(subItemViewModel);
                }
            }
        }

        /// <summary>
        /// With artbitrary text add in the subItems editor, the SubItem string could be inconsistent with the text.
        /// If this happens, update the selection mode and the text.
        /// We want to update it this way because we don't want to listen to the server for updating the sub items.
        /// This would make everything very slow. Another option is still listening to the server while user is typing, but
        /// just reject and wait for the server to tell us what to change it to and give it back to the user when it tries to remove something at parse.
        /// It is not a good design to undo what user has done and show any message boxes.
        /// Updating the drop down is a viable option because the user wanted to type the same effect by writing a sub item string.
        /// </summary>
        private void OnSubItemStringChanged()
        {
            if (!this.CanConfigureSubItems)
            {
                return;
            }

            if (this.SelectedActivePropertyMode == null)
            {
                // This should never happen normally, but we can put it here in case.
                this.UpdateActivePropertyFromModel();
                return;
            }

            string newSubItemString = this.GenerateSubItemString(this.SelectedActivePropertyMode.Mode, this.SelectedSubItems);

            // A mismatch means the string was changed elsewhere, so the whole selection state is
            // rebuilt from the model rather than overwriting the model.
            if (newSubItemString != this.Model.SubItems)
            {
                this.UpdateActivePropertyFromModel();
                return;
            }

            // Keep the selection text up to date as the user types it - if they type with the drop down open, it won't update otherwise.
            if (this.SelectedActivePropertyMode.Mode == ActivePropertyMode.Select)
            {
                this.SelectedActivePropertyMode.SelectionBoxText = newSubItemString;
            }
        }

        /// <summary>
        /// Updates sub item String based on the check box change.
        /// </summary>
        /// <param name="obj">Current SubItemViewModel.</param>
        /// <param name="args">Property change event args.</param>
        private void OnSubItemSelectionChanged(object obj, PropertyChangedEventArgs args)
        {
            SubItemViewModel subItemViewModel = obj as SubItemViewModel;
            if (subItemViewModel != null && args.PropertyName == "IsSelected")
            {
                if (subItemViewModel.IsSelected)
                {
                    // A duplicate sub-item is never added, so the generated string lists each one
                    // once.
                    if (!this.SelectedSubItems.Contains(subItemViewModel.SubItem))
                    {
                        this.SelectedSubItems.Add(subItemViewModel.SubItem);
                    }
                }
                else
                {
                    this.SelectedSubItems.Remove(subItemViewModel.SubItem);
                }

                // Update the outputted string.
                this.TransactUpdateSubItemString();
            }
        }

        /// <summary>
        /// Calls add observer if the Node has Sub Item Terminal.
        /// </summary>
        private void AddSubItemTerminalObserver()
        {
            Terminal subItemTerminal = this.Model.SubItemTerminal;
            if (subItemTerminal != null)
            {
                // The observer is added each time HasSubItemTerminal changes and a terminal
                // exists.
                subItemTerminal.AddObserver(this);
            }
        }

        #endregion
    }
}
