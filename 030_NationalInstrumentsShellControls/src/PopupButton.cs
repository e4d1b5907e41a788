/*
 * A button that runs a routed command when clicked and keeps IsEnabled in step with the command's
 * CanExecute. The command can be set directly. If it is not set, it is taken from the DataContext,
 * either a RibbonCommand or an ICommandProvider, when the button loads and on each layout pass
 * until one is found. Each command change moves the CanExecuteChanged subscription to the new
 * command. For a RibbonCommand, it also points the default image at the command and sets the
 * tooltip from its label. IsEnabled is only updated while the button is loaded.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core.ValueConverters;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A simple launcher button like a RibbonButton or RibbonToggleButton, but doesn't live in a RibbonGroup.
    /// </summary>
    public class PopupButton : Button, IInputElement
    {
        /// <summary>
        /// This Image is used as Content when none was given before the template was applied. It
        /// shows SmallImageSource from its DataContext.
        /// </summary>
        private Image _defaultContent;

        #region CommandProperty Dependency Property (from HeaderedItemsControl, RibbonTab, MenuItem)

        /// <summary>
        /// Identifies the <see cref="PopupButton.Command"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(PopupButton),
            new System.Windows.PropertyMetadata(null, OnCommandPropertyChanged));

        /// <summary>
        /// Gets/sets a command for this RibbonButton, its RibbonGroup, RibbonTab, and Ribbon.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Similar to MenuItem")]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly",
            Justification = "Similar to MenuItem")]
        public RoutedCommand Command
        {
            get
            {
                // The value is read back as RoutedCommand, so an ICommand of another type set
                // through the dependency property reads as null here.
                return GetValue(CommandProperty) as RoutedCommand;
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        #endregion

        #region CommandParameter Dependency Property (from HeaderedItemsControl, RibbonTab, MenuItem)

        /// <summary>
        /// Identifies the <see cref="PopupButton.CommandParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(PopupButton),
            new PropertyMetadata(null, OnCommandParameterPropertyChanged));

        /// <summary>
        /// Gets or sets the parameter to be passed to a command
        /// exposed by this RibbonButton, RibbonGroup, RibbonTab, or Ribbon.
        /// </summary>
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

        #endregion

        public PopupButton()
        {
            DefaultStyleKey = typeof(PopupButton);
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            // This handler stays attached only until InitializeCommand finds a command.
            LayoutUpdated += HandleLayoutUpdated;
            Click += HandleClick;
            _defaultContent = new Image();
            _defaultContent.Stretch = Stretch.None;
            // The binding path resolves against the image's inherited DataContext until
            // UpdateFromCommand sets that DataContext to a RibbonCommand.
            _defaultContent.SetBinding(Image.SourceProperty, new Binding("SmallImageSource"));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Content set by the caller is kept; only missing content is replaced.
            if (Content == null)
            {
                Content = _defaultContent;
            }
            // This runs every time the template is applied, so the button stays out of the
            // keyboard tab order.
            IsTabStop = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch (ArgumentException)
            {
                // Sometimes OnMouseMove is called when a mouse button is down. Not sure when or why...
                // But we can't do anything, so just swallow the exception.
            }
        }

        #region Command and CommandParameter Functions (from HeaderedItemsControl, RibbonTab, MenuItem)

        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as PopupButton;
            element.UpdateFromCommand(e);
        }

        private static void OnCommandParameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as PopupButton;
            // A parameter change re-evaluates CanExecute for the current command.
            element.UpdateCanExecute();
        }

        /// <summary>
        /// The delegate is kept in a field so that the same instance can be removed from the old
        /// command.
        /// </summary>
        private EventHandler _canExecuteEventHandler;
        protected virtual void UpdateFromCommand(DependencyPropertyChangedEventArgs e)
        {
            RoutedCommand oldCommand = e.OldValue as RoutedCommand;
            RoutedCommand newCommand = e.NewValue as RoutedCommand;

            if (oldCommand != null)
            {
                // The old command is unhooked first, so that it no longer changes IsEnabled after
                // it is replaced.
                oldCommand.CanExecuteChanged -= _canExecuteEventHandler;
                _canExecuteEventHandler = null;
            }

            if (newCommand != null)
            {
                _canExecuteEventHandler = CanExecuteChanged;
                newCommand.CanExecuteChanged += _canExecuteEventHandler;
                // This sets the initial enabled state. It has no effect while the button is not
                // loaded.
                UpdateCanExecute();
            }

            // This reads the current Command rather than e.NewValue.
            RibbonCommand rc = Command as RibbonCommand;
            if (rc != null)
            {
                // Update our DataContext so it pulls the correct image.
                _defaultContent.DataContext = rc;
                // The tooltip is only set for a RibbonCommand. A tooltip from an earlier
                // RibbonCommand remains after switching to another command type.
                ToolTipService.SetToolTip(this, rc.LabelTitle);
            }
        }

        #endregion

        private void HandleClick(object sender, RoutedEventArgs e)
        {
            if (Command != null)
            {
                // The sender is passed as the command target. When the click came from this
                // button, the sender is this button.
                Command.Execute(CommandParameter, sender as IInputElement);
            }
        }

        void HandleLayoutUpdated(object sender, EventArgs e)
        {
            InitializeCommand();
        }

        private bool _loaded;
        void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // The flag is set before UpdateCanExecute, which does nothing while _loaded is false.
            // This catches CanExecute changes that were skipped while the button was unloaded.
            _loaded = true;
            InitializeCommand();
            UpdateCanExecute();
        }

        void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // The CanExecuteChanged subscription is kept; updates are simply ignored until the
            // next Loaded event.
            _loaded = false;
        }

        void InitializeCommand()
        {
            // A command set explicitly wins over the DataContext. A DataContext that is itself a
            // RibbonCommand is checked before ICommandProvider. Assigning Command here goes
            // through OnCommandPropertyChanged and UpdateFromCommand.
            if (null == Command)
            {
                RibbonCommand cmd = this.DataContext as RibbonCommand;
                if (null != cmd)
                {
                    Command = cmd;
                }
                else
                {
                    ICommandProvider provider = this.DataContext as ICommandProvider;
                    if (null != provider)
                    {
                        Command = provider.Command;
                    }
                }
            }
            if (null != Command)
            {
                // If the DataContext never supplies a command, this check runs on every layout
                // pass.
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        #region CanExecuteChanged Code

        void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        private void UpdateCanExecute()
        {
            if (_loaded && Command != null)
            {
                // This button is passed as the command target for CanExecute.
                IsEnabled = Command.CanExecute(CommandParameter, this);
            }
        }

        #endregion
    }
}
