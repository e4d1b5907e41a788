/*
 * Connects a templated WPF control's add-breakpoint button and options drop-down to debugging
 * commands, all aimed at the element adorned by the enclosing DebuggingFlyoutAdorner.
 * OnApplyTemplate captures the template parts and sets up the add button. Each Loaded sets the
 * drop-down's command, subscribes to the view model's property changes and fills the list.
 * Unloaded detaches that handler. The list is rebuilt whenever the breakpoint state reported by
 * the view model changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.FuseControls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides the behavior for the control that allows the user to invoke debugging breakpoint commands.
    /// </summary>
    [TemplatePart(Name = "PART_AddBreakpointButton", Type = typeof(ShellButton))]
    [TemplatePart(Name = "PART_DropDown", Type = typeof(ButtonBase))]
    internal sealed class DebuggingBreakpointConditionControl : Control
    {
        /// <summary>
        /// Filled lazily by AdornedElement; because of ??= the visual tree is searched again on
        /// each read until an ancestor adorner is found.
        /// </summary>
        private DebuggingFlyoutAdorner _debuggingFlyoutAdorner;

        /// <summary>
        /// Initializes a new instance of the <see cref="DebuggingBreakpointConditionControl" /> class.
        /// </summary>
        public DebuggingBreakpointConditionControl()
        {
            DefaultStyleKey = typeof(DebuggingBreakpointConditionControl);
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Gets the <see cref="ShellDropDownButton" /> in the template.
        /// </summary>
        internal ShellDropDownButton DropDownButton { get; private set; }

        /// <summary>
        /// DataContext must be a DebuggingItemViewModel, or this cast throws.
        /// </summary>
        internal DebuggingItemViewModel ViewModel => (DebuggingItemViewModel)DataContext;

        /// <summary>
        /// Serves as the CommandTarget of every command this control installs.
        /// </summary>
        private UIElement AdornedElement => (_debuggingFlyoutAdorner ??= this.FindAncestorOfType<DebuggingFlyoutAdorner>())
                                            .AdornedElement;

        /// <summary>
        /// Invoked when the template's visuals are generated.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            DropDownButton = GetTemplateChild("PART_DropDown") as ShellDropDownButton;
            // The command target is resolved here, so the control must already sit under a
            // DebuggingFlyoutAdorner when its template is applied.
            InitializeAddBreakpointButton();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // DropDownButton stays null if PART_DropDown is missing or is not a
            // ShellDropDownButton, and then every drop-down step is skipped.
            InitializeDropDownButton();
            ViewModel.PropertyChanged += OnDebuggingItemPropertyChanged;
            RebuildDropDown();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the subscription in OnLoaded, so a control that is loaded again does not
            // end up with duplicate handlers.
            ViewModel.PropertyChanged -= OnDebuggingItemPropertyChanged;
        }

        private void OnDebuggingItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these properties change which commands the list holds, so other changes do not
            // trigger a rebuild.
            if (e.PropertyName == nameof(DebuggingItemViewModel.CanSetBreakpointToPauseOnCondition)
                || e.PropertyName == nameof(DebuggingItemViewModel.HasBreakpoint))
            {
                RebuildDropDown();
            }
        }

        private void InitializeAddBreakpointButton()
        {
            if (GetTemplateChild("PART_AddBreakpointButton") is ShellButton addBreakpointButton)
            {
                addBreakpointButton.Command = DebuggingCommands.AddBreakpoint;
                addBreakpointButton.CommandTarget = AdornedElement;
            }
        }

        private void InitializeDropDownButton()
        {
            if (DropDownButton != null)
            {
                DropDownButton.Command = DebuggingCommands.OptionsDropDown;
            }
        }

        private void RebuildDropDown()
        {
            if (DropDownButton != null)
            {
                // Cleared first so repeated rebuilds replace the items rather than append to them.
                DropDownButton.ClearItems();
            }
            // Without a breakpoint the list is left empty.
            if (DropDownButton != null && ViewModel.HasBreakpoint)
            {
                DebuggingCommands.AddDebuggingCommand(DebuggingCommands.SetBreakpointToDisabled, DropDownButton, AdornedElement, ViewModel);
                DebuggingCommands.AddDebuggingCommand(DebuggingCommands.SetBreakpointToAlwaysPause, DropDownButton, AdornedElement, ViewModel);
                if (ViewModel.CanSetBreakpointToPauseOnCondition)
                {
                    DebuggingCommands.AddDebuggingCommand(DebuggingCommands.SetBreakpointToPauseOnCondition, DropDownButton, AdornedElement, ViewModel);
                }
                // The separator is tied to the last command added, so it is placed after it. For
                // example, when a condition is allowed the order is Disabled, Always Pause, Pause
                // On Condition, separator, Remove. Otherwise the separator follows Always Pause.
                var separator = CommandHelpers.CreateAdjacentSeparator(DropDownButton.Commands.LastOrDefault());
                DropDownButton.AddItem(separator);
                DebuggingCommands.AddDebuggingCommand(DebuggingCommands.RemoveBreakpoint, DropDownButton, AdornedElement, ViewModel);
            }
        }
    }
}
