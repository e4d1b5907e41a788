/*
 * Handles routed commands for the three breakpoint states on a designer selection. Each handler
 * finds the single selected model in the DesignerEditControl that sent the command, takes its
 * first breakpoint and wraps it in a new BreakpointConfiguration. The can-execute handlers also
 * set the menu check mark from the matching query and mark the event handled. Setting pause on
 * condition runs asynchronously, so the debugging window can be shown and scrolled to the
 * breakpoint before a new condition is created.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines command handlers invoked by breakpoint contained views.
    /// </summary>
    public static class BreakpointConfigurationCommandHandlers
    {
        public static void HandleCanSetBreakpointToDisabled(object sender, CanExecuteRoutedEventArgs e)
        {
            var breakpoint = GetBreakpoint(sender, e.Parameter);

            // Disabling is allowed whenever a breakpoint exists. With none, CanExecute is false
            // and a null checked value is passed.
            e.CanExecute = TryGetBreakpointConfiguration(breakpoint, out var breakpointConfiguration);
            CheckableCommandParameter.SetChecked(e.Parameter, breakpointConfiguration?.IsSetToDisabled());
            e.Handled = true;
        }

        public static void HandleSetBreakpointToDisabled(object sender, ExecutedRoutedEventArgs e)
        {
            TryGetBreakpointConfiguration(GetBreakpoint(sender, e.Parameter), out var breakpointConfiguration);
            // When no breakpoint is found the Executed handlers do nothing, and they leave
            // e.Handled unset.
            breakpointConfiguration?.SetToDisabled();
        }

        public static void HandleCanSetBreakpointToAlwaysPause(object sender, CanExecuteRoutedEventArgs e)
        {
            var breakpoint = GetBreakpoint(sender, e.Parameter);

            e.CanExecute = TryGetBreakpointConfiguration(breakpoint, out var breakpointConfiguration);
            CheckableCommandParameter.SetChecked(e.Parameter, breakpointConfiguration?.IsSetToAlwaysPause());
            e.Handled = true;
        }

        public static void HandleSetBreakpointToAlwaysPause(object sender, ExecutedRoutedEventArgs e)
        {
            TryGetBreakpointConfiguration(GetBreakpoint(sender, e.Parameter), out var breakpointConfiguration);
            breakpointConfiguration?.SetToAlwaysPause();
        }

        public static void HandleCanSetBreakpointToPauseOnCondition(object sender, CanExecuteRoutedEventArgs e)
        {
            TryGetBreakpointConfiguration(GetBreakpoint(sender, e.Parameter), out var breakpointConfiguration);

            // Unlike the other two states, this one also needs the breakpoint to allow a
            // condition. With no breakpoint, the null-coalescing default gives false.
            e.CanExecute = breakpointConfiguration?.CanSetToPauseOnCondition() ?? false;
            CheckableCommandParameter.SetChecked(e.Parameter, breakpointConfiguration?.IsSetToPauseOnCondition());
            e.Handled = true;
        }

        public static void HandleSetBreakpointToPauseOnCondition(object sender, ExecutedRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(PlatformVisual.CastToVisual(sender));
            // The task goes to IgnoreAwait instead of being awaited, so the handler returns before
            // the state change finishes.
            SetBreakpointToPauseOnConditionAsync(GetBreakpoint(sender, e.Parameter), editSite).IgnoreAwait(nameof(HandleSetBreakpointToPauseOnCondition));
        }

        private static bool TryGetBreakpointConfiguration(Breakpoint breakpoint, out BreakpointConfiguration breakpointConfiguration)
        {
            breakpointConfiguration = breakpoint != null ? new BreakpointConfiguration(breakpoint) : null;
            return breakpointConfiguration != null;
        }

        private static async Task SetBreakpointToPauseOnConditionAsync(Breakpoint breakpoint, DocumentEditSite editSite)
        {
            // The debugging window is shown only when a condition is about to be created. An
            // existing condition is simply re-enabled.
            if (breakpoint.Condition == null)
            {
                await MakeBreakpointVisibleAsync(breakpoint, editSite);
            }

            var breakpointConfiguration = new BreakpointConfiguration(breakpoint);
            breakpointConfiguration.SetToPauseOnCondition();
        }

        // A workaround for 859657-167. Manually setting the condition on a
        // breakpoint does not set the breakpoint condition control visible.
        // Showing the debugging window and breakpoint control along with 
        // scrolling the breakpoint interface to the target breakpoint makes
        // the breakpoint condition control appear on the first invocation.
        private static async Task MakeBreakpointVisibleAsync(Breakpoint breakpoint, DocumentEditSite editSite)
        {
            PlatformVisual debuggingWindowHostAppView = await editSite.ShowToolWindowAsync(DebuggingCommands.DebuggingWindowId, true);
            // AsType assumes the view of the shown tool window is a DebuggingWindowControl.
            var debuggingWindow = debuggingWindowHostAppView.AsType<DebuggingWindowControl>();
            var probesAndBreakpointsControl = debuggingWindow.ProbesAndBreakpointsControl;

            await probesAndBreakpointsControl.ViewModel.MakeItemVisibleAsync(breakpoint);
        }

        private static Breakpoint GetBreakpoint(object sender, object parameter)
        {
            // The selected model is looked up in the DesignerEditControl behind the sender, with
            // the command parameter passed along to the lookup.
            return GetBreakpoint(SelectionToolViewModel.GetSingleSelectedModel(parameter, PlatformVisual.CastToVisual(sender).AsType<DesignerEditControl>()));
        }

        private static Breakpoint GetBreakpoint(Connectable connectable)
        {
            if (connectable == null)
            {
                return null;
            }

            var breakpoints = connectable.GetBreakpoints<Breakpoint>();

            if (breakpoints == null)
            {
                return null;
            }

            // Only the first breakpoint on the connectable is used. A null or empty collection
            // gives null, which every caller treats as no breakpoint.
            return breakpoints.FirstOrDefault();
        }
    }
}
