using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A ribbon item that is meant to be clicked.  On activation it raises the Click event and, if the
    /// Command is a RoutedCommand, executes it.
    /// </summary>
    public class RibbonButton : Divelements.SandRibbon.Button, IProvideRibbonLayout, IInputElement
    {
        /// <summary>
        /// Set Command
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Want people using ribboncommand")]
        public static RibbonButton Create(RibbonItemSize size, RibbonCommand command)
        {
            // Same as the three-argument overload with a null parameter, which replaces the
            // CheckableCommandParameter the constructor installs.
            return Create(size, command, null);
        }

        /// <summary>
        /// Creates an item
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Want people using ribboncommand")]
        public static RibbonButton Create(RibbonItemSize size, RibbonCommand command, object parameter)
        {
            // Size is assigned before Command, so the Command setter sees the requested Size when it
            // picks tooltips, and a later Size does not redo them. The IsChecked and image
            // bindings keep the constructor's parameter object as their source even after
            // CommandParameter is replaced here.
            return new RibbonButton() { Size = size, Command = command, CommandParameter = parameter};
        }

        /// <summary>
        /// Mirrors Size, so the layout default always follows the current Size.
        /// </summary>
        public RibbonItemSize DefaultSizeDefinition
        {
            get { return Size; }
        }
         
        /// <summary>
        /// Constructs the object
        /// </summary>
        public RibbonButton()
        {
            // Applies the theme style of the SandRibbon base type.
            Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.Button));
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            LayoutUpdated += HandleLayoutUpdated;
            Activate += HandleActivate;

            // Installs a checkable parameter and two-way binds IsChecked and both images to it;
            // see CheckableCommandParameter.
            CheckableCommandParameter = new CheckableCommandParameter();

            CollapseToMedium = CollapseThreshold.WhenGroupIsMedium;
            CollapseToSmall = CollapseThreshold.WhenGroupIsSmall;
        }

        /// <summary>
        /// Wraps the base SizeProperty. Changing it after Command is set does not recompute the
        /// tooltip chosen in the Command setter.
        /// </summary>
        public RibbonItemSize Size
        {
            get
            {
                return (RibbonItemSize)GetValue(Divelements.SandRibbon.Button.SizeProperty);
            }
            set
            {
                SetValue(Divelements.SandRibbon.Button.SizeProperty, value);
            }
        }

        /// <summary>
        /// Raised when the button is clicked
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event RoutedEventHandler Click
        {
            // Handlers go through the routed ClickEvent, which bubbles to ancestors.
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        /// <summary>
        /// Handles the button event and forwards it to the command
        /// </summary>
        private void HandleActivate(object sender, ActivateEventArgs e)
        {
            // Click is raised before the command runs, so Click handlers see the state from before
            // execution.
            RaiseEvent(new RoutedUIEventArgs(ClickEvent, this));
            // Only a RoutedCommand is executed. The Command setter stores nothing else, so any
            // stored command passes here.
            RoutedCommand command = Command as RoutedCommand;
            if(command != null)
            {
                // this requires the handlers to be called synchronously.
                command.Execute(CommandParameter, sender as IInputElement);
            }
        }

        /// <summary>
        /// The layout updated event handler
        /// </summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // DataContext can arrive after Loaded, so every layout pass retries until a command is
            // found.
            InitializeCommand();
        }

        /// <summary>
        /// The loaded handler
        /// </summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Must be set before UpdateCanExecute, which does nothing while unloaded.
            _loaded = true;
            InitializeCommand();
            UpdateCanExecute();
        }

        /// <summary>
        /// The unloaded event handler
        /// </summary>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // While unloaded, CanExecuteChanged leaves IsEnabled as it was; the next load
            // re-evaluates it.
            _loaded = false;
        }

        /// <summary>
        /// Initializes the command
        /// </summary>
        private void InitializeCommand()
        {
            // An explicitly set Command always wins over the DataContext, and a RibbonCommand
            // DataContext is preferred over an ICommandProvider.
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
                // Layout polling stops once a command is present. If the provider's command is not
                // a RoutedCommand, the setter stores null and polling continues.
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        /// <summary>
        /// So they don't use the default ranges
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // ArgumentException from the base mouse-move handling is swallowed, so pointer
            // movement never surfaces it.
            try
            {
                base.OnMouseMove(e);
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// The command to execute
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                // Unhooks the previous command first so it no longer drives this button's enabled
                // state.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }
                // Any ICommand that is not a RoutedCommand is stored as null.
                _command = value as RoutedCommand;
                if (_command != null)
                {
                    // Enabled state is evaluated here when loaded; otherwise it follows on the next
                    // load or CanExecuteChanged.
                    _canExecuteEventHandler = CanExecuteChanged;
                    _command.CanExecuteChanged += _canExecuteEventHandler;
                    UpdateCanExecute();
                    RibbonCommand ribbonCommand = _command as RibbonCommand;
                    if (ribbonCommand != null)
                    {
                        // it's a ribbon command, the button is created before it is inserted into a list/vector
                        // so the normal template binding won't be done.
                        if (ribbonCommand.LabelTitle != null)
                        {
                            // The label title always replaces Text. Without one, existing Text is
                            // kept and only an empty Text gets the "xxx" placeholder.
                            Text = ribbonCommand.LabelTitle;
                            // hook this up for large, but not for small since the large comes with a tooltip.
                            if (Size == RibbonItemSize.Small)
                            {
                                SetValue(ToolTipService.ToolTipProperty, Text);
                            }
                        }
                        else if (string.IsNullOrEmpty(Text))
                        {
                            Text = "xxx";
                        }
                        // Non-small sizes show the description as their tooltip; small ones keep
                        // the label tooltip set above.
                        if (!string.IsNullOrEmpty(ribbonCommand.ToolTipDescription) && Size != RibbonItemSize.Small)
                        {
                            SetValue(ToolTipService.ToolTipProperty, ribbonCommand.ToolTipDescription);
                        }
                        // For both images, the command's image wins. Otherwise an image already on
                        // the button is kept, and only a missing one gets the placeholder.
                        if (ribbonCommand.LargeImageSource != null)
                        {
                            LargeImage = ribbonCommand.LargeImageSource;
                        }
                        else if (LargeImage == null)
                        {
                            LargeImage = ResourceHelpers.LoadBitmapImage(this, @"Shell/Images/placeholder_32x32.png");
                        }
                        if (ribbonCommand.SmallImageSource != null)
                        {
                            SmallImage = ribbonCommand.SmallImageSource;
                        }
                        else if (SmallImage == null)
                        {
                            SmallImage = ResourceHelpers.LoadBitmapImage(this, @"Shell/Images/placeholder_16x16.png");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checkable command.
        /// </summary>
        /// <remarks>
        /// Needs to go away post EAR in favor of RibbonToggleButton for WPF/Silverlight consistency.
        /// </remarks>
        [Obsolete("This needs to go away post EAR for consistency between wpf & silverlight. Instead should use RibbonToggleButton.")]
        public ICheckableCommandParameter CheckableCommandParameter
        {
            get
            {
                return CommandParameter as ICheckableCommandParameter;
            }
            set
            {
                // CommandParameter is set first because the bindings below use it as their source.
                // A value that is not an ICheckableCommandParameter reads back as null from the
                // getter.
                CommandParameter = value;
                
                Binding isCheckedBinding = new Binding("IsChecked");
                isCheckedBinding.Source = CommandParameter;
                isCheckedBinding.Mode = BindingMode.TwoWay;
                SetBinding(Divelements.SandRibbon.Button.IsCheckedProperty, isCheckedBinding);

                Binding largeImageBinding = new Binding("LargeImage");
                largeImageBinding.Source = CommandParameter;
                largeImageBinding.Mode = BindingMode.TwoWay;
                SetBinding(Divelements.SandRibbon.Button.LargeImageProperty, largeImageBinding);

                Binding smallImageBinding = new Binding("SmallImage");
                smallImageBinding.Source = CommandParameter;
                smallImageBinding.Mode = BindingMode.TwoWay;
                SetBinding(Divelements.SandRibbon.Button.SmallImageProperty, smallImageBinding);
            }
        }

        /// <summary>
        /// The routed command
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("RibbonButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RibbonButton));

        /// <summary>
        /// Change in the CanExecuteChanged
        /// </summary>
        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        /// <summary>
        /// Uses routedcommand to update the state.  Only applies when the command wasn't null in Initializecommand
        /// which should be about 99.99% of the time
        /// </summary>
        private void UpdateCanExecute()
        {
            RoutedCommand command = Command as RoutedCommand;
            if (_loaded && command != null)
            {
                // The CommandParameter is passed along, with this button as the target.
                IsEnabled = command.CanExecute(CommandParameter, this);
            }
        }

        /// <summary>
        /// If we're loaded
        /// </summary>
        private bool _loaded;

        /// <summary>
        /// The command object
        /// </summary>
        private ICommand _command;

        /// <summary>
        /// The can execute changed event handler
        /// </summary>
        private EventHandler _canExecuteEventHandler;
    }
}
