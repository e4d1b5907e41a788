/*
 * Lets the user edit a panel's tab order in a data grid and hosts the data model for that grid.
 * The control's enabled state follows the can-execute state of whatever command is bound to
 * Command. Attach builds a TabOrderItemsEditDataModel for the LayoutControlModel carried in
 * CommandParameter and makes it the DataContext, and Detach clears both. The SetTabStop command
 * and grid drag events then act on that model, so CommandParameter must hold a
 * TabOrderSetCommandParameter before Attach runs.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Edits the tab order of the controls of a panel.
    /// </summary>
    public partial class TabOrderItemsEditControl : UserControl, ICommandSourceEx, ISelectionChangedObserver
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(TabOrderItemsEditControl), new FrameworkPropertyMetadata(null, OnCommandChanged));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(TabOrderItemsEditControl), new PropertyMetadata(null, OnCommandParameterChanged));
        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register(nameof(CommandTarget), typeof(IInputElement), typeof(TabOrderItemsEditControl), new PropertyMetadata(null));
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(nameof(State), typeof(string), typeof(TabOrderItemsEditControl), new PropertyMetadata(null));

        /// <summary>
        /// Kept so UnhookCommand can remove the same delegate instance that HookCommand added. A
        /// newly built lambda would not match, and the old command would keep updating this
        /// control.
        /// </summary>
        private EventHandler _canExecuteChangedHandler;
        private readonly DataGridDragBehavior _dragHelper;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// The old command is unhooked before BaseCommandParameter sees the change, and the new one
        /// is hooked after it. This keeps the control subscribed to at most one command's
        /// CanExecuteChanged at a time.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editControl = (TabOrderItemsEditControl)d;
            ICommand oldCommand = (ICommand)e.OldValue;
            ICommand newCommand = (ICommand)e.NewValue;
            if (oldCommand != null)
            {
                editControl.UnhookCommand(oldCommand);
            }
            BaseCommandParameter.HandleCommandChanged(d, e);
            if (newCommand != null)
            {
                editControl.HookCommand(newCommand);
            }
        }

        private void HookCommand(ICommand command)
        {
            // The previous handler reference is overwritten here, which is safe only because
            // OnCommandChanged always unhooks the old command first.
            _canExecuteChangedHandler = (o, args) => UpdateCanExecute();
            command.CanExecuteChanged += _canExecuteChangedHandler;
            // This call sets IsEnabled for the new command at once, without waiting for its first
            // CanExecuteChanged event.
            UpdateCanExecute();
        }

        private void UnhookCommand(ICommand command)
        {
            if (_canExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= _canExecuteChangedHandler;
                _canExecuteChangedHandler = null;
            }
            UpdateCanExecute();
        }

        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editControl = (TabOrderItemsEditControl)d;
            object oldParameter = e.OldValue;
            object newParameter = e.NewValue;
            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }

        /// <summary>
        /// The whole user control is disabled when the bound command source cannot execute, so the
        /// grid and its drag behavior are disabled as well.
        /// </summary>
        private void UpdateCanExecute()
        {
            IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
        }

        public TabOrderItemsEditControl()
        {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(DataGridSetTabStopColumn.SetTabStop, HandleSetTabStop, HandleCanSetTabStop));
            _dragHelper = new DataGridDragBehavior(_dataGrid);
            _dragHelper.StateChanged += DragBehaviorOnStateChanged;
        }

        public TabOrderItemsEditDataModel ViewModel { get; set; }

        /// <summary>
        /// Casting a null CommandParameter yields null, so reading Owner then throws
        /// NullReferenceException. A parameter of any other type throws InvalidCastException.
        /// </summary>
        public LayoutControlModel Owner
        {
            get { return ((TabOrderSetCommandParameter) CommandParameter).Owner; }
        }

        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // When there is no owner, nothing is replaced, and any earlier ViewModel and
            // DataContext stay in place.
            if (Owner != null)
            {
                var viewModel = new TabOrderItemsEditDataModel(Owner);
                ViewModel = viewModel;
                DataContext = ViewModel;
            }
        }

        public void Detach()
        {
            ViewModel = null;
            DataContext = null;
        }

        private void HandleCanSetTabStop(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled. The executed handler simply does nothing when no
            // TabOrderControlEntryModel row is selected.
            e.CanExecute = true;
        }

        private void HandleSetTabStop(object sender, ExecutedRoutedEventArgs args)
        {
            var item = _dataGrid.SelectedItem as TabOrderControlEntryModel;
            if (item != null)
            {
                item.IsTabStop = !item.IsTabStop;
            }
        }

        /// <summary>
        /// Every state other than DragStarted and DragEnded is treated as a drag-over. All three
        /// branches dereference ViewModel, so a drag on a detached control would throw.
        /// </summary>
        private void DragBehaviorOnStateChanged(object sender, DataGridDragEventArgs args)
        {
            if (args.State == DataGridDragState.DragEnded)
            {
                ViewModel.EndDrag();
            }
            else if (args.State == DataGridDragState.DragStarted)
            {
                // The dragged row's item must be a TabOrderControlEntryModel, or the cast throws.
                ViewModel.StartDrag((TabOrderControlEntryModel)args.DraggingRow.Item);
            } 
            else
            {
                if (args.OverRow != null)
                {
                    int index = args.OverRow.GetIndex();
                    // DataGridRow.GetIndex returns -1 for a row no longer generated by the grid.
                    // Such positions are skipped, so DragOver only ever receives indexes of 0 or
                    // more.
                    if (index >= 0)
                    {
                        ViewModel.DragOver(index);
                    }
                }
            }
        }
    }
}
