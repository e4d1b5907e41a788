/*
 * A debugging tool control that passes designer mouse input to its view model and applies
 * view-model state back as cursor changes. Each preview mouse handler calls base first and then
 * sets Handled from the view model's answer, so the view model decides whether the event is
 * consumed. Releasing the right button opens a context menu, aimed at the wire under the pointer
 * when one is known. Ctrl+[ and Ctrl+] toggle breakpoints and probes.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Control that represents the Debugging toolbox item.
    /// </summary>
    internal sealed class DebuggingTool : DesignerTool
    {
        /// <summary>
        /// Constructs the control.
        /// </summary>
        /// <param name="viewModel">The view-model for this control.</param>
        internal DebuggingTool(DebuggingToolViewModel viewModel)
            : base(viewModel)
        {
            // The shortcuts are bound on each instance: Ctrl plus the open bracket toggles a
            // breakpoint, and Ctrl plus the close bracket toggles a probe.
            InputBindings.Add(new KeyBinding(DebuggingCommands.ToggleBreakpoint, new KeyGesture(Key.OemOpenBrackets, ModifierKeys.Control)));
            InputBindings.Add(new KeyBinding(DebuggingCommands.ToggleProbe, new KeyGesture(Key.OemCloseBrackets, ModifierKeys.Control)));
        }

        /// <summary>
        /// Gets the strongly-typed view-model for this control.
        /// </summary>
        public new DebuggingToolViewModel ViewModel => (DebuggingToolViewModel)base.ViewModel;

        /// <inheritdoc />
        protected override void OnViewModelPropertyChanged(string propertyName)
        {
            base.OnViewModelPropertyChanged(propertyName);
            if (propertyName == nameof(DebuggingToolViewModel.InteractionEnabled))
            {
                // The forced-cursor state follows InteractionEnabled, so it is switched on or off
                // whenever that property changes.
                DesignerUIHelpers.SetForceCursor(this, ViewModel.InteractionEnabled);
            }
            else if (propertyName == nameof(DebuggingToolViewModel.Cursor))
            {
                Cursor = ViewModel.Cursor;
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            e.Handled = ViewModel.PreviewMouseLeftButtonDown(new UIPosition(this, e));
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            e.Handled = ViewModel.PreviewMouseLeftButtonUp(new UIPosition(this, e));
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            e.Handled = ViewModel.PreviewMouseMove(new UIPosition(this, e));
            // The cursor stays forced while the view model consumes the move or the navigate tool
            // is panning, even when the move itself was not handled.
            DesignerUIHelpers.SetForceCursor(this, e.Handled || ViewModel.NavigateTool.IsPanning);
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
            // A right press is swallowed when the view model rules out mouse input at that
            // position, and focus then moves to the designer.
            e.Handled = ViewModel.ShouldDisableMouseEvent(new UIPosition(this, e));

            if (e.Handled)
            {
                Designer.Focus();
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
            if (ViewModel.InteractionEnabled)
            {
                var originalSource = PlatformVisual.CastToVisual(e.GetOriginalSource());
                // When the pointer is over a wire, the wire view replaces the element that was hit
                // as the menu source and position reference.
                if (!ViewModel.OverWireView.IsEmpty)
                {
                    originalSource = ViewModel.OverWireView;
                }

                var contextMenuArgs = new CreateContextMenuRoutedEventArgs(originalSource, new UIPosition(originalSource, e));
                e.Handled = ContextMenuSupport.CreateContextMenu(contextMenuArgs);
            }

            // The OR keeps the event handled once a menu was created. It also marks a disabled
            // position as handled when no menu was made or interaction is off.
            e.Handled |= ViewModel.ShouldDisableMouseEvent(new UIPosition(this, e));
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            // The wheel gets no view-model routing and is left entirely to the base behavior.
            base.OnPreviewMouseWheel(e);
        }
    }
}
