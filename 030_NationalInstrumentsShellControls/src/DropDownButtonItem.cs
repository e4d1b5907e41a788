using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Defines a button content element that is a member of a dropdown list.
    /// </summary>
    public class DropDownButtonItem : Button, IInputElement
    {
        /// <summary>
        /// Identifies the <see cref="Command"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(
                "Command",
                typeof(ICommand),
                typeof(DropDownButtonItem),
                new PropertyMetadata(null, OnCommandPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="CommandParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(
                "CommandParameter",
                typeof(object),
                typeof(DropDownButtonItem),
                new PropertyMetadata(null, OnCommandParameterPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(
                "IsChecked",
                typeof(bool),
                typeof(DropDownButtonItem),
                new PropertyMetadata(false, OnIsCheckedChanged));

        /// <summary>
        /// Identifies the <see cref="Text"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(DropDownButtonItem),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="SmallImage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SmallImageProperty =
            DependencyProperty.Register(
                "SmallImage",
                typeof(ImageSource),
                typeof(DropDownButtonItem),
                new PropertyMetadata(null));

        /// <summary>
        /// Chosen on click: Toggle flips IsChecked, OnOnly only ever sets it, Manual leaves it to
        /// the caller. Any other value also leaves IsChecked unchanged.
        /// </summary>
        private ItemClickCheckBehavior _checkClickBehavior;
        /// <summary>
        /// True only between Loaded and Unloaded. UpdateCanExecute does nothing while this is
        /// false.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Keeps the exact delegate subscribed to the command, so the same instance can be removed
        /// when the command changes.
        /// </summary>
        private EventHandler _canExecuteEventHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownButtonItem"/> class.
        /// </summary>
        public DropDownButtonItem()
        {
            DefaultStyleKey = typeof(DropDownButtonItem);

            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            // DataContext may arrive after Loaded, so the command is looked up on every layout
            // pass. InitializeCommand removes this handler once a command exists; if none ever
            // appears, the lookup runs on every pass.
            LayoutUpdated += HandleLayoutUpdated;
            Click += HandleClick;
        }

        /// <summary>
        /// Gets or sets the command to invoke when this button is pressed.
        /// </summary>
        public RoutedCommand Command
        {
            // The property is registered as ICommand, but a value that is not a RoutedCommand
            // reads back as null here.
            get { return GetValue(CommandProperty) as RoutedCommand; }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the parameter to pass to the <see cref="Command"/> property.
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the button is checked.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the contents displayed by the button.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image associated with the button.
        /// </summary>
        public ImageSource SmallImage
        {
            get { return (ImageSource)GetValue(SmallImageProperty); }
            set { SetValue(SmallImageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the behavior modification to utilize when <see cref="DropDownButtonItem"/>
        /// is clicked.
        /// </summary>
        public ItemClickCheckBehavior CheckClickBehavior
        {
            get { return _checkClickBehavior; }
            set { _checkClickBehavior = value; }
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (d as DropDownButtonItem);
            // This runs on every IsChecked change, so the visual state follows the property even
            // when it is set from code.
            item.UpdateCheckedState(true);
        }

        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (d as DropDownButtonItem);
            item.UpdateFromCommand(e);
        }

        private static void OnCommandParameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (d as DropDownButtonItem);
            // A parameter change re-evaluates CanExecute for the current command.
            item.UpdateCanExecute();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "withTransitions", Justification = "TODO")]
        protected void UpdateCheckedState(bool withTransitions)
        {
            if (IsChecked)
            {
                VisualStateManager.GoToState(this, "Checked", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "Unchecked", true);
            }
        }

        /// <summary>
        /// Handle modifications to RoutedCommand data by updating the state of our item
        /// to reflect that of the underlying command.
        /// </summary>
        protected virtual void UpdateFromCommand(DependencyPropertyChangedEventArgs e)
        {
            // update "enabled" state when our command changes
            var oldCommand = e.OldValue as RoutedCommand;
            var newCommand = e.NewValue as RoutedCommand;
            if (oldCommand != null)
            {
                // Unsubscribe first so a replaced command no longer drives IsEnabled.
                oldCommand.CanExecuteChanged -= _canExecuteEventHandler;
                _canExecuteEventHandler = null;
            }
            if (newCommand != null)
            {
                _canExecuteEventHandler = CanExecuteChanged;
                newCommand.CanExecuteChanged += _canExecuteEventHandler;
                UpdateCanExecute();
            }

            // Only a RibbonCommand supplies label, tooltip and image. Other commands leave Text,
            // the tooltip and SmallImage as they were.
            var routedCommand = Command as RibbonCommand;
            if (routedCommand != null)
            {
                // A null label keeps the current Text, but an empty label replaces it.
                if (routedCommand.LabelTitle != null)
                {
                    Text = routedCommand.LabelTitle;
                    // The label is the tooltip fallback; the check below overrides it when a
                    // description is present, so keep this order.
                    ToolTipService.SetToolTip(this, Text);
                }
                if (!String.IsNullOrEmpty(routedCommand.ToolTipDescription))
                {
                    ToolTipService.SetToolTip(this, routedCommand.ToolTipDescription);
                }
                // A null image keeps the previous SmallImage instead of clearing it.
                if (routedCommand.SmallImageSource != null)
                {
                    SmallImage = routedCommand.SmallImageSource;
                }
            }
        }

        internal void HandleClick(object sender, RoutedEventArgs e)
        {
            if (Command != null)
            {
                // The command runs before the checked state changes, so it sees the IsChecked
                // value from before the click.
                Command.Execute(CommandParameter, this);
            }
            switch (CheckClickBehavior)
            {
                case ItemClickCheckBehavior.Toggle:
                    IsChecked = !IsChecked;
                    break;
                case ItemClickCheckBehavior.OnOnly:
                    IsChecked = true;
                    break;
                case ItemClickCheckBehavior.Manual:
                    // Do nothing
                    break;
            }

            // Closing the menu comes last, after the command and the check update. An item outside
            // a PopupMenuFrame closes nothing.
            PopupMenuFrame parentFrame = VisualTreeWalker.FindAncestorOfType<PopupMenuFrame>(this);
            if (parentFrame != null)
            {
                parentFrame.ClosePopup();
            }
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            InitializeCommand();
        }

        internal void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Must be set before UpdateCanExecute, which returns early while unloaded.
            _loaded = true;
            InitializeCommand();
            UpdateCanExecute();
            UpdateCheckedState(false);
        }

        internal void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // The CanExecuteChanged subscription stays in place, but IsEnabled keeps its last
            // value until the item is loaded again.
            _loaded = false;
        }

        private void InitializeCommand()
        {
            // An explicitly set Command always wins. Otherwise a RibbonCommand DataContext is
            // preferred over an ICommandProvider.
            if (Command == null)
            {
                RibbonCommand command = DataContext as RibbonCommand;
                if (command != null)
                {
                    Command = command;
                }
                else
                {
                    ICommandProvider provider = DataContext as ICommandProvider;
                    if (provider != null)
                    {
                        Command = provider.Command;
                    }
                }
            }

            if (Command != null)
            {
                // Once a command is resolved, later DataContext changes are no longer picked up by
                // layout polling.
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        private void UpdateCanExecute()
        {
            if (_loaded && Command != null)
            {
                // Checking the command with this element as the target lets IsEnabled follow the
                // command's CanExecute for this item.
                IsEnabled = Command.CanExecute(CommandParameter, this);
            }
        }
    }
}
