/*
 * A grid that acts as a command source and shows an ordered list of labels as a nested tree.
 * Command, CommandParameter and CommandTarget are dependency properties. Changing Command moves
 * the CanExecuteChanged subscription from the old command to the new one, and IsEnabled tracks
 * whether the command can run. CreateDotNetTypeView replaces the grid's content with a
 * ShellDataTypeTreeView built from a list of parameters. Each parameter becomes the only child of
 * the one before it, so a label's position in the list is its nesting depth.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    public class DotNetTypeTreeViewer : Grid, NationalInstruments.Core.ICommandSourceEx
    {
        /// <summary>
        /// Kept so the exact delegate subscribed to CanExecuteChanged can be removed later; a new
        /// lambda would not match it.
        /// </summary>
        private EventHandler _canExecuteChangedHandler;

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand),
                                        typeof(DotNetTypeTreeViewer),
                                        new FrameworkPropertyMetadata((ICommand)null,
                                                                    new PropertyChangedCallback(OnCommandChanged)));
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object),
                                                        typeof(DotNetTypeTreeViewer),
                                                        new PropertyMetadata((object)null,
                                                                    new PropertyChangedCallback(OnCommandParameterChanged)));
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement),
                                                        typeof(DotNetTypeTreeViewer),
                                                        new PropertyMetadata((object)null));

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(string), typeof(DotNetTypeTreeViewer), new PropertyMetadata((object)null));

        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)GetValue(CommandTargetProperty);
            }
            set
            {
                SetValue(CommandTargetProperty, value);
            }
        }

        public string State
        {
            get
            {
                return (string)this.GetValue(StateProperty);

            }
            set
            {
                this.SetValue(StateProperty, value);
            }
        }
        
        /// <summary>
        /// Unhooks the old command before the shared handler runs and hooks the new one after it,
        /// so the control is never subscribed to two commands at once.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var commandSource = (DotNetTypeTreeViewer)d;
            var oldCommand = (ICommand)e.OldValue;
            var newCommand = (ICommand)e.NewValue;

            if (oldCommand != null)
            {
                commandSource.UnhookCommand(oldCommand);
            }
            BaseCommandParameter.HandleCommandChanged(d, e);
            if (newCommand != null)
            {
                commandSource.HookCommand(newCommand);
            }
        }

        /// <summary>
        /// Subscribes, then refreshes IsEnabled at once, because the new command's state may differ
        /// from the old one's.
        /// </summary>
        private void HookCommand(ICommand command)
        {
            _canExecuteChangedHandler = (object o, EventArgs args) => UpdateCanExecute();

            command.CanExecuteChanged += _canExecuteChangedHandler;
            UpdateCanExecute();
        }

        /// <summary>
        /// Clearing the handler after removal makes a second unhook a no-op; IsEnabled is refreshed
        /// so it reflects the command now set.
        /// </summary>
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
            var commandSource = (DotNetTypeTreeViewer)d;

            var oldCommandParameter = e.OldValue;
            var newCommandParameter = e.NewValue;

            BaseCommandParameter.HandleCommandParameterChanged(d, e);
        }

        private void UpdateCanExecute()
        {
            this.IsEnabled = CommandHelpers.CanExecuteCommandSource(this);
        }

        /// <summary>
        /// Starts with an empty BaseCommandParameter, so the parameter is not null before a caller
        /// sets one; the left margin of 5 offsets the tree from its container.
        /// </summary>
        public DotNetTypeTreeViewer()
        {
            CommandParameter = new NationalInstruments.Core.BaseCommandParameter();
            this.Margin = new Thickness(5, 0, 0, 0);
        }

        public void CreateDotNetTypeView(List<NationalInstruments.Core.BaseCommandParameter> parameters)
        {
            CreateDotNetTypeView(parameters, ScrollBarVisibility.Disabled, ScrollBarVisibility.Auto);
        }

        public void CreateDotNetTypeView(List<NationalInstruments.Core.BaseCommandParameter> parameters, ScrollBarVisibility verticalScrollBarVisibility, ScrollBarVisibility horizontalScrollBarVisibility)
        {
            // A throwaway root whose children become the tree's top level, so the first parameter
            // shows as the only top node.
            var emptyRootItem = new NationalInstruments.Controls.Shell.DataTypeTreeViewItem() { TypeDescription = "EmptyRoot" };

            // Removes any earlier tree, so repeated calls replace the view instead of stacking
            // views.
            Children.Clear();
            emptyRootItem.ChildItems.Clear();

            CreateTreeViewSource(parameters, emptyRootItem);
            var dotNetTypeTreeView = new NationalInstruments.Controls.Shell.ShellDataTypeTreeView { ItemsSource = emptyRootItem.ChildItems };
            Children.Add(dotNetTypeTreeView);
        }

        /// <summary>
        /// After adding each child, the walk steps into the parent's first child, which is the one
        /// just added, since each new parent starts empty. For parameters [System, String], this
        /// gives System with String nested under it. An empty list leaves the root childless, so
        /// the tree shows nothing.
        /// </summary>
        private void CreateTreeViewSource(List<NationalInstruments.Core.BaseCommandParameter> parameters, NationalInstruments.Controls.Shell.DataTypeTreeViewItem root)
        {
            NationalInstruments.Controls.Shell.DataTypeTreeViewItem parent = root;
            foreach (var parameter in parameters)
            {
                AddTreeViewItemToParent(parent, parameter);
                parent = ParentMoveForward(parent);
            }
        }

        private void AddTreeViewItemToParent(NationalInstruments.Controls.Shell.DataTypeTreeViewItem parent, NationalInstruments.Core.BaseCommandParameter parameter)
        {
            var labelTitle = parameter.LabelTitle;
            var icon = parameter.LargeImageSource;

            // The item takes its text from LabelTitle and its icon from LargeImageSource.
            var child = new NationalInstruments.Controls.Shell.DataTypeTreeViewItem(parent)
            {
                TypeDescription = labelTitle,
                MaximumCountToExpand = 2,
                TypeForIcon = icon,
                Margin = new Thickness(0,5,0,0)
            };
            parent.ChildItems.Add(child);
        }

        private NationalInstruments.Controls.Shell.DataTypeTreeViewItem ParentMoveForward(NationalInstruments.Controls.Shell.DataTypeTreeViewItem currentParent)
        {
            // First cannot fail here, because AddTreeViewItemToParent has just added a child to
            // this parent.
            var newParent = currentParent.ChildItems.First();
            return newParent;
        }
    }
}
