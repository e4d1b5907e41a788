using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.FuseControls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Visual control for probe data viewer.
    /// </summary>
    [TemplatePart(Name = "PART_dropDown", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_addProbeButton", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_Expander", Type = typeof(DebuggingExpander))]
    internal sealed class DebuggingProbeDataViewerControl : Control
    {
        /// <summary>
        ///  Dependency property for <see cref="IsDataViewerExpanded"/>
        /// </summary>
        public static readonly DependencyProperty IsDataViewerExpandedProperty =
            DependencyProperty.Register(nameof(IsDataViewerExpanded),
                typeof(bool),
                typeof(DebuggingProbeDataViewerControl),
                new PropertyMetadata(true));

        /// <summary>
        /// Add Probe button.
        /// </summary>
        private ShellButton _addProbeButton;

        /// <summary>
        /// Debugging flyout adorner ancestor collected via visual tree.
        /// </summary>
        private DebuggingFlyoutAdorner _debuggingFlyoutAdorner;

        /// <summary>
        ///  Stores whether data viewer is expanded and data is visible.
        /// </summary>
        public bool IsDataViewerExpanded
        {
            get { return (bool)GetValue(IsDataViewerExpandedProperty); }
            set { SetValue(IsDataViewerExpandedProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DebuggingProbeDataViewerControl"/> class.
        /// </summary>
        public DebuggingProbeDataViewerControl()
        {
            // The style key makes WPF look up this control's own default template, which must
            // supply the PART_ parts fetched in OnApplyTemplate.
            DefaultStyleKey = typeof(DebuggingProbeDataViewerControl);
            // Enables routed context menu handling on this control.
            ContextMenuSupport.SetIsRoutedContextMenuSupportEnabled(this, true);
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Gets the dropDown button to be used as a TemplatePart.
        /// </summary>
        internal ShellDropDownButton DropDownButton { get; private set; }

        /// <summary>
        /// Gets the debuggiing data viewer expander TemplatePart.
        /// </summary>
        internal DebuggingExpander Expander { get; private set; }

        /// <summary>
        /// Gets the debugging item view model represented by this control.
        /// </summary>
        internal DebuggingItemViewModel ViewModel => (DebuggingItemViewModel)DataContext;

        /// <summary>
        /// Gets the <see cref="UIElement"/> to adorned by the <see cref="DebuggingFlyoutAdorner"/> during UI operation.
        /// </summary>
        private UIElement AdornedElement
        {
            get
            {
                // The ancestor is looked up once and cached; the control must sit under a
                // DebuggingFlyoutAdorner before this is first read, or the next return
                // dereferences null.
                if (_debuggingFlyoutAdorner == null)
                {
                    _debuggingFlyoutAdorner = this.FindAncestorOfType<DebuggingFlyoutAdorner>();
                }

                return _debuggingFlyoutAdorner.AdornedElement;
            }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The drop-down must be fetched before RebuildDropDown runs at the end, since the
            // rebuild does nothing while DropDownButton is null.
            InitializeDropDownButton();
            InitializeAddProbeButton();
            InitializeExpander();
            // A template can be applied more than once, so subscribing here relies on the
            // unsubscribe inside to avoid a duplicate handler.
            SubscribeToDebuggingItemViewModelPropertyChanges();
            RebuildDropDown();
        }

        /// <summary>
        /// Gets add probe button from <see cref="DebuggingProbeDataViewerControl"/> and sets the Command.
        /// </summary>
        private void InitializeAddProbeButton()
        {
            _addProbeButton = GetTemplateChild("PART_addProbeButton") as ShellButton;
            if (_addProbeButton != null)
            {
                _addProbeButton.Command = DebuggingCommands.AddProbe;
                // Command routing starts at the adorned element, so the command is handled in that
                // element's context rather than the flyout's.
                _addProbeButton.CommandTarget = AdornedElement;
            }
        }

        /// <summary>
        /// Gets drop down button from <see cref="DebuggingProbeDataViewerControl"/>
        /// and sets the <c>OptionsDropDown</c> command.
        /// </summary>
        private void InitializeDropDownButton()
        {
            DropDownButton = GetTemplateChild("PART_dropDown") as ShellDropDownButton;
            if (DropDownButton != null)
            {
                DropDownButton.Command = DebuggingCommands.OptionsDropDown;
            }
        }

        /// <summary>
        /// Gets data collection expander from <see cref="DebuggingProbeDataViewerControl"/>.
        /// </summary>
        private void InitializeExpander()
        {
            Expander = GetTemplateChild("PART_Expander") as DebuggingExpander;
            // IsExpanded follows IsDataViewerExpanded, which defaults to true, so a freshly
            // templated viewer shows its data.
            var expanderBinding = new Binding(nameof(IsDataViewerExpanded)) { Source = this };
            BindingOperations.SetBinding(Expander, System.Windows.Controls.Expander.IsExpandedProperty, expanderBinding);
        }

        /// <summary>
        /// Subscribes to changes to the <see cref="DebuggingItemViewModel"/>
        /// represented by this control.
        /// </summary>
        private void SubscribeToDebuggingItemViewModelPropertyChanges()
        {
            // Removing first keeps exactly one subscription however many times the template is
            // applied.
            ViewModel.PropertyChanged -= OnDebuggingItemPropertyChanged;
            ViewModel.PropertyChanged += OnDebuggingItemPropertyChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as DebuggingItemViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= OnDebuggingItemPropertyChanged;
            }

            if (IsLoaded && e.NewValue is DebuggingItemViewModel)
            {
                SubscribeToDebuggingItemViewModelPropertyChanges();
                RebuildDropDown();
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is DebuggingItemViewModel)
            {
                SubscribeToDebuggingItemViewModelPropertyChanges();
                RebuildDropDown();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DebuggingItemViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= OnDebuggingItemPropertyChanged;
            }
        }

        /// <summary>
        /// Event handler for <see cref="ViewModel"/>'s <see cref="INotifyPropertyChanged.PropertyChanged"/>.
        /// </summary>
        /// <param name="sender">The <see cref="ViewModel"/>.</param>
        /// <param name="e">Active property.</param>
        private void OnDebuggingItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of TextDataType triggers a rebuild; other property changes leave the
            // menu as it is.
            if (e.PropertyName == nameof(DebuggingItemViewModel.TextDataType))
            {
                RebuildDropDown();
            }
        }

        /// <summary>
        /// Adds debugging toolbar options to the <see cref="DropDownButton"/>.
        /// </summary>
        private void RebuildDropDown()
        {
            // Without a probe the menu is not cleared or rebuilt, and the Item casts below assume
            // HasProbe means Item is a ProbeViewModel.
            if (DropDownButton != null && ViewModel.HasProbe)
            {
                // Clearing first stops items piling up across rebuilds.
                DropDownButton.ClearItems();

                var commands = DebuggingCommands.AddSwitchProbeCommands((ProbeViewModel)ViewModel.Item, DropDownButton, AdornedElement);
                // A separator goes after the last command of each group; an empty group adds none,
                // so no separator appears without a group before it.
                AddAdjacentCommandSeparator(commands.LastOrDefault());

                commands = DebuggingCommands.AddSwitchDisplayFormatCommands((ProbeViewModel)ViewModel.Item, DropDownButton, AdornedElement);
                AddAdjacentCommandSeparator(commands.LastOrDefault());

                // Remove Probe is always added last, below both groups.
                DebuggingCommands.AddDebuggingCommand(DebuggingCommands.RemoveProbe, DropDownButton, AdornedElement, ViewModel);
            }
        }

        /// <summary>
        /// Adds an adjacent command separator to <see cref="DropDownButton"/>.
        /// </summary>
        /// <param name="command">The <see cref="ICommandEx"/> to add the adjacent to.</param>
        private void AddAdjacentCommandSeparator(ICommandEx command)
        {
            // A null command means the group was empty, so no separator is added.
            if (command == null)
            {
                return;
            }

            var separator = command.CreateAdjacentSeparator();
            DropDownButton.AddItem(separator);
        }
    }
}
