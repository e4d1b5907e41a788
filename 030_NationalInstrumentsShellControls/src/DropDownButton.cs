/*
 * Implements a templated button that, on left mouse down, opens a popup menu and executes its
 * command. The popup hosts an ItemsControl bound to this button's own Items, so the button's
 * children become the menu entries. Command comes from the property or, if that is unset, from a
 * RibbonCommand or ICommandProvider in the DataContext found during layout. Once set, the command
 * supplies the text, tooltip and image, and its CanExecute drives IsEnabled while the control is
 * loaded. The pressed and mouse-over flags select the visual state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A button wich pops up a menu
    /// </summary>
    public class DropDownButton : HeaderedItemsControl, IInputElement
    {
        /// <summary>
        /// Gates UpdateCanExecute, so IsEnabled is only changed between Loaded and Unloaded.
        /// </summary>
        private bool _loaded = false;

        /// <summary>
        /// Keeps the exact delegate subscribed to the current command's CanExecuteChanged, so the
        /// same instance can be unsubscribed when Command changes.
        /// </summary>
        private EventHandler _canExecuteEventHandler;

        /// <summary>
        /// Created once in the constructor and reused for every opening; its only item is the
        /// ItemsControl.
        /// </summary>
        private PopupMenuFrame _popupFrame;
        private readonly ItemsControl _itemsControl;

        /// <summary>
        /// Pressed lasts from a click until the popup closes, while mouse-over follows MouseEnter
        /// and MouseLeave.
        /// </summary>
        private bool _isPressed;
        private bool _isMouseOver;
        
        /// <summary>
        /// Gets or sets the Command to invoke when the button is clicked.
        /// </summary>
        /// <value></value>
        /// <returns>The command.</returns>
        public RoutedCommand Command
        {
            // The property is registered as ICommand, so an ICommand that is not a RoutedCommand
            // reads back as null here.
            get { return GetValue(CommandProperty) as RoutedCommand; }

            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value></value>
        /// <returns>The command parameter.</returns>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }

            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text of the buttons label.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }

            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets the small image.
        /// </summary>
        public ImageSource SmallImage
        {
            get { return (ImageSource) GetValue(SmallImageProperty); }

            set { SetValue(SmallImageProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownButton"/> class.
        /// </summary>
        public DropDownButton()
        {
            // Makes the theme style for this type supply the template and its visual states.
            DefaultStyleKey = typeof (DropDownButton);

            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            // Used to find a command in the DataContext; InitializeCommand detaches this handler
            // once Command is set.
            LayoutUpdated += HandleLayoutUpdated;
            MouseLeftButtonDown += HandleClick;
            MouseEnter += HandleMouseEnter;
            MouseLeave += HandleMouseLeave;

            _popupFrame = new PopupMenuFrame
            {
                Visibility = Visibility.Collapsed
            };

            _itemsControl = new ItemsControl
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Background = Brushes.White
            };

            // Binds the inner ItemsControl to this control's Items, so the menu shows whatever is
            // added to the button.
            var binding = new Binding
            {
                Source = this,
                Path = new PropertyPath("Items")
            };

            _itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, binding);

            _popupFrame.Items.Add(_itemsControl);
        }

        /// <summary>
        /// Changes the visual state of the control.
        /// </summary>
        /// <param name="useTransitions">Whether or not to use transitions.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "useTransitions", Justification = "TODO")]
        protected void GotoVisualState(bool useTransitions)
        {
            // Pressed takes priority over MouseOver, which takes priority over Normal; transitions
            // are always requested whatever the argument.
            if (_isPressed)
            {
                VisualStateManager.GoToState(this, "Pressed", true);
                return;
            }

            if (_isMouseOver)
            {
                VisualStateManager.GoToState(this, "MouseOver", true);
                return;
            }

            VisualStateManager.GoToState(this, "Normal", true);
        }

        internal void HandleMouseEnter(object sender, MouseEventArgs e)
        {
            _isMouseOver = true;
            GotoVisualState(true);
        }

        internal void HandleMouseLeave(object sender, MouseEventArgs e)
        {
            _isMouseOver = false;
            GotoVisualState(true);
        }

        /// <summary>
        /// The command property
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command",
            typeof(ICommand), typeof(DropDownButton), new PropertyMetadata((ICommand)null, OnCommandPropertyChanged));

        /// <summary>
        /// Forwards to the virtual UpdateFromCommand, so subclasses can extend how a new command is
        /// applied.
        /// </summary>
        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as DropDownButton;
            button.UpdateFromCommand(e);
        }

        /// <summary>
        /// A dependency property for the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(DropDownButton), new PropertyMetadata((object)null, OnCommandParameterPropertyChanged));

        private static void OnCommandParameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A parameter change re-evaluates CanExecute for the current command.
            var button = d as DropDownButton;
            button.UpdateCanExecute();
        }

        /// <summary>
        /// The text property
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(DropDownButton), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The image property.
        /// </summary>
        public static readonly DependencyProperty SmallImageProperty =
            DependencyProperty.Register("SmallImage", typeof(ImageSource), typeof(DropDownButton), new PropertyMetadata(null));

        /// <summary>
        /// Moves the CanExecuteChanged subscription from the old command to the new one. When the
        /// command is a RibbonCommand, it also copies the label, tooltip and small image onto the
        /// button; a null label or image leaves the current value in place.
        /// </summary>
        protected virtual void UpdateFromCommand(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is RoutedCommand)
            {
                var oldCommand = (RoutedCommand)e.OldValue;
                oldCommand.CanExecuteChanged -= _canExecuteEventHandler;
                _canExecuteEventHandler = null;
            }

            if (e.NewValue is RoutedCommand)
            {
                var newCommand = (RoutedCommand)e.NewValue;
                _canExecuteEventHandler = CanExecuteChanged;
                newCommand.CanExecuteChanged += _canExecuteEventHandler;
                UpdateCanExecute();
            }

            var command = Command as RibbonCommand;

            if (command != null)
            {
                if (command.LabelTitle != null)
                {
                    Text = command.LabelTitle;
                    // The label becomes the tooltip first, and a non-empty ToolTipDescription
                    // replaces it.
                    ToolTipService.SetToolTip(this, Text);
                }

                if (!string.IsNullOrEmpty(command.ToolTipDescription))
                {
                    ToolTipService.SetToolTip(this, command.ToolTipDescription);
                }

                if (command.SmallImageSource != null)
                {
                    SmallImage = command.SmallImageSource;
                }
            }
        }

        /// <summary>
        /// Opens on mouse down, not on release. The popup gets this control's DataContext, so item
        /// templates bind to the same data.
        /// </summary>
        internal void HandleClick(object sender, RoutedEventArgs e)
        {
            _isPressed = true;
            GotoVisualState(true);

            _popupFrame.Visibility = Visibility.Visible;
            _popupFrame.DataContext = DataContext;
            // Subscribed on each opening and removed in PopupFrameClosed, so the pressed state
            // clears once per opening.
            _popupFrame.PopupFrameClosed += PopupFrameClosed;
            _popupFrame.OpenPopup(this, NationalInstruments.Core.Placement.DropDown);
            
            // Runs after the popup is opened, using CommandParameter and this control as the
            // target.
            if (Command != null)
            {
                Command.Execute(CommandParameter, this);
            }
        }

        private void PopupFrameClosed(object sender, EventArgs e)
        {
            _popupFrame.PopupFrameClosed -= PopupFrameClosed;
            _isPressed = false;
            GotoVisualState(true);
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            InitializeCommand();
        }

        internal void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // _loaded is set first so that UpdateCanExecute can act. InitializeCommand also runs
            // here in case the DataContext already holds a command.
            _loaded = true;
            InitializeCommand();
            UpdateCanExecute();    
        }

        internal void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            _loaded = false;
        }
        

        /// <summary>
        /// Fills Command only when it is unset, using a RibbonCommand DataContext directly or else
        /// an ICommandProvider's Command. Setting it runs UpdateFromCommand through the property
        /// callback. After that the LayoutUpdated hook is removed, so later DataContext changes are
        /// not picked up.
        /// </summary>
        private void InitializeCommand()
        {
            if (Command == null)
            {
                var command = DataContext as RibbonCommand;
                if (command != null)
                { 
                    Command = command;
                }
                else
                {
                    var commandProvider = DataContext as ICommandProvider;
                    if (commandProvider != null)
                    {     
                        Command = commandProvider.Command;
                    }
                }
            }

            if (Command != null)
            { 
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        private void UpdateCanExecute()
        {
            // With no command, or outside Loaded and Unloaded, IsEnabled keeps its current value.
            if (_loaded && Command != null)
            {
                IsEnabled = Command.CanExecute(CommandParameter, this);
            }
        }
    }
}
