using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Observes a DiagramContextItem's command parameter and relays it to the
    /// handler methods with the correct, strongly-typed parameter.
    /// </summary>
    internal static class DebuggingItemCommandHandlers
    {
        /// <summary>
        /// Determines if a breakpoint can be created on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint or BreakpointManager.</param>
        /// <returns><see langword="true"/> if you can create a breakpoint on the owner of debuggingItem.</returns>
        public static bool CanAddBreakpoint(DebuggingItemViewModel debuggingItem)
        {
            // Adding a breakpoint is offered only when the item has a probe and no breakpoint,
            // which keeps the add commands from showing on an item that already has both.
            return debuggingItem.HasProbeOnly && debuggingItem.CanCreateBreakpoint() && IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Determines if a breakpoint can be deleted from the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint or BreakpointManager.</param>
        /// <returns><see langword="true"/> if you can delete a breakpoint on the owner of debuggingItem.</returns>
        public static bool CanRemoveBreakpoint(DebuggingItemViewModel debuggingItem)
        {
            // Removing does not check whether debugging is available, so an existing breakpoint
            // can always be removed.
            return debuggingItem.HasBreakpoint;
        }

        /// <summary>
        /// Determines if a probe can be created on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint or BreakpointManager.</param>
        /// <returns><see langword="true"/> if you can create a probe on the owner of debuggingItem.</returns>
        public static bool CanAddProbe(DebuggingItemViewModel debuggingItem)
        {
            // Mirrors CanAddBreakpoint: a probe is offered only where a breakpoint exists alone.
            return debuggingItem.HasBreakpointOnly && debuggingItem.CanCreateProbe() && IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Determines if a probe can be deleted from the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint or BreakpointManager.</param>
        /// <returns><see langword="true"/> if you can delete a probe on the owner of debuggingItem.</returns>
        public static bool CanRemoveProbe(DebuggingItemViewModel debuggingItem)
        {
            return debuggingItem.HasProbe;
        }

        /// <summary>
        /// Determines if breakpoint can be set to always pause on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint.</param>
        /// <returns><see langword="true"/> if you can set a breakpoint setting for a breakpoint's owner to pause.</returns>
        public static bool CanSetBreakpointToAlwaysPause(DebuggingItemViewModel debuggingItem)
        {
            return debuggingItem.HasBreakpoint && IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Determines if breakpoint can be set to disabled on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint.</param>
        /// <returns><see langword="true"/> if you can set a breakpoint setting for a breakpoint's owner to disabled.</returns>
        public static bool CanSetBreakpointToDisabled(DebuggingItemViewModel debuggingItem)
        {
            return debuggingItem.HasBreakpoint && IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Determines if breakpoint can be set to pause on condition on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a Breakpoint.</param>
        /// <returns><see langword="true"/> if you can set a breakpoint setting for a breakpoint's owner to pause on condition.</returns>
        public static bool CanSetBreakpointToPauseOnCondition(DebuggingItemViewModel debuggingItem)
        {
            // This one checks its own view model flag rather than HasBreakpoint, so the view model
            // decides when a condition can be used.
            return debuggingItem.CanSetBreakpointToPauseOnCondition && IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Determines if a diagram flag can show on the owner of debuggingItem.
        /// </summary>
        /// <param name="debuggingItem">The DebuggingItemViewModel that owns a diagram flag.</param>
        /// <returns><see langword="true"/> if you can show diagram flag on the owner of debuggingItem.</returns>
        public static bool CanShowDiagramFlag(DebuggingItemViewModel debuggingItem)
        {
            return IsDebuggingAvailable(debuggingItem);
        }

        /// <summary>
        /// Adds the above command bindings, without clobbering user commands.
        /// </summary>
        /// <param name="visual">The visual to add the command bindings to.</param>
        public static void AddCommandBindings(PlatformVisual visual)
        {
            // Bindings already on the visual win: a command that is already bound is skipped, so
            // handlers the host registered are never replaced.
            var commandBindings = visual.GetCommandBindings();
            var commandsAlreadyHandled = EnumerableHelper.ToHashSet(commandBindings.OfType<CommandBinding>().Select(binding => binding.Command));
            foreach (CommandBinding commandBinding in CommandBindings)
            {
                if (!commandsAlreadyHandled.Contains(commandBinding.Command))
                    commandBindings.Add(commandBinding);
            }
        }

        /// <summary>
        /// Creates new CommandBinding instances on every enumeration, so each visual gets its own
        /// bindings.
        /// </summary>
        private static IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                yield return new CommandBinding(DebuggingCommands.AddProbe, HandleAddProbe, HandleCanAddProbe);
                yield return new CommandBinding(DebuggingCommands.RemoveProbe, HandleRemoveProbe, HandleCanRemoveProbe);
                yield return new CommandBinding(DebuggingCommands.AddBreakpoint, HandleAddBreakpoint, HandleCanAddBreakpoint);
                yield return new CommandBinding(DebuggingCommands.RemoveBreakpoint, HandleRemoveBreakpoint, HandleCanRemoveBreakpoint);
                yield return new CommandBinding(DebuggingCommands.SetBreakpointToDisabled, HandleSetBreakpointToDisabled, HandleCanSetBreakpointToDisabled);
                yield return new CommandBinding(DebuggingCommands.SetBreakpointToAlwaysPause, HandleSetBreakpointToAlwaysPause, HandleCanSetBreakpointToAlwaysPause);
                yield return new CommandBinding(DebuggingCommands.SetBreakpointToPauseOnCondition, HandleSetBreakpointToPauseOnCondition, HandleCanSetBreakpointToPauseOnCondition);
            }
        }

        private static void HandleCanAddProbe(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            // When the parameter holds no debugging item, Handled is left false so the route can
            // continue to other handlers.
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanAddProbe(debuggingItem);
                e.Handled = true;
            }
        }

        private static void HandleAddProbe(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                debuggingItem.CreateProbe();
                e.Handled = true;
            }
        }

        private static void HandleCanRemoveProbe(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanRemoveProbe(debuggingItem);
                e.Handled = true;
            }
        }

        private static void HandleRemoveProbe(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                // Removal runs inside a user transaction on the flag's probe manager, so it can be
                // undone; adding a probe is not wrapped here.
                GetProbeManager(debuggingItem).TransactionManager.TransactUser(
                    "remove probe",
                    () =>
                    {
                        debuggingItem.DeleteProbe();
                    });

                e.Handled = true;
            }
        }

        private static void HandleCanAddBreakpoint(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanAddBreakpoint(debuggingItem);
                e.Handled = true;
            }
        }

        private static void HandleAddBreakpoint(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                debuggingItem.CreateBreakpoint();
                e.Handled = true;
            }
        }

        private static void HandleCanRemoveBreakpoint(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanRemoveBreakpoint(debuggingItem);
                e.Handled = true;
            }
        }

        private static void HandleRemoveBreakpoint(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                // Same as probe removal, but uses the breakpoint manager's transaction manager.
                GetBreakpointManager(debuggingItem).TransactionManager.TransactUser(
                    "remove breakpoint",
                    () =>
                    {
                        debuggingItem.DeleteBreakpoint();
                    });

                e.Handled = true;
            }
        }

        private static void HandleCanSetBreakpointToDisabled(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanSetBreakpointToDisabled(debuggingItem);
                // Also sets the menu item's check mark to match the current breakpoint mode, even
                // when CanExecute is false.
                CheckableCommandParameter.SetChecked(e.Parameter, debuggingItem.IsBreakpointSetToDisabled);
                e.Handled = true;
            }
        }

        private static void HandleSetBreakpointToDisabled(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                debuggingItem.SetBreakpointToDisabled();
                e.Handled = true;
            }
        }

        private static void HandleCanSetBreakpointToAlwaysPause(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanSetBreakpointToAlwaysPause(debuggingItem);
                CheckableCommandParameter.SetChecked(e.Parameter, debuggingItem.IsBreakpointSetToAlwaysPause);
                e.Handled = true;
            }
        }

        private static void HandleSetBreakpointToAlwaysPause(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                debuggingItem.SetBreakpointToAlwaysPause();
                e.Handled = true;
            }
        }

        private static void HandleCanSetBreakpointToPauseOnCondition(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                e.CanExecute = CanSetBreakpointToPauseOnCondition(debuggingItem);
                CheckableCommandParameter.SetChecked(e.Parameter, debuggingItem.IsBreakpointSetToPauseOnCondition);
                e.Handled = true;
            }
        }

        private static void HandleSetBreakpointToPauseOnCondition(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            DebuggingItemViewModel debuggingItem;
            if (TryGetDebuggingItemViewModel(e, out debuggingItem))
            {
                debuggingItem.SetBreakpointToPauseOnCondition();
                e.Handled = true;
            }
        }

        private static bool TryGetDebuggingItemViewModel(System.Windows.Input.CanExecuteRoutedEventArgs e, out DebuggingItemViewModel debuggingItem)
        {
            return TryGetDebuggingItemViewModel(e.Parameter, out debuggingItem);
        }

        private static bool TryGetDebuggingItemViewModel(System.Windows.Input.ExecutedRoutedEventArgs e, out DebuggingItemViewModel debuggingItem)
        {
            return TryGetDebuggingItemViewModel(e.Parameter, out debuggingItem);
        }

        /// <summary>
        /// Accepts either a bare view model or one wrapped in an ItemsEnumerableCommandParameter;
        /// anything else, including null, returns false with the out value null.
        /// </summary>
        private static bool TryGetDebuggingItemViewModel(object parameter, out DebuggingItemViewModel debuggingItem)
        {
            debuggingItem = null;

            DebuggingItemViewModel debuggingItemParameter = parameter as DebuggingItemViewModel;
            if (debuggingItemParameter != null)
            {
                debuggingItem = debuggingItemParameter;
            }
            else
            {
                ItemsEnumerableCommandParameter commandParameter = parameter as ItemsEnumerableCommandParameter;
                if (commandParameter != null)
                {
                    debuggingItem = commandParameter.Parameter as DebuggingItemViewModel;
                }
            }

            return debuggingItem != null;
        }

        private static ProbeManager GetProbeManager(DebuggingItemViewModel debuggingItem)
        {
            // GetProbeManager and GetBreakpointManager cast DebugItem to DiagramFlag without a
            // null check; IsDebuggingAvailable makes the same cast but falls back to false.
            return ProbeManager.GetProbeManager(debuggingItem.Item.DebugItem as DiagramFlag);
        }

        private static BreakpointManager GetBreakpointManager(DebuggingItemViewModel debuggingItem)
        {
            return BreakpointManager.GetBreakpointManager(debuggingItem.Item.DebugItem as DiagramFlag);
        }

        private static bool IsDebuggingAvailable(DebuggingItemViewModel debuggingItem)
        {
            // Debugging requires an attached item whose debug item is a DiagramFlag; in every
            // other case this returns false and the commands are disabled.
            if (debuggingItem.IsAttached && debuggingItem.Item != null)
            {
                DiagramFlag diagramFlag = debuggingItem.Item.DebugItem as DiagramFlag;
                if (diagramFlag != null)
                {
                    return DebuggingCommands.CanExecuteDebuggingCommands(diagramFlag);
                }
            }

            return false;
        }
    }
}
