using System.Linq;
using NationalInstruments.VI.Resources;
using System.Windows;
using NationalInstruments.Core;
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Common;
using System.Diagnostics.Contracts;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Presenter for Register For Events node.
    /// </summary>
    public class RegisterEventCallbackNodeDiagramControl : NodeListViewControl
    {
        /// <inheritdoc/>
        public RegisterEventCallbackNodeDiagramControl()
        {
            // Terminal matching and chunk reordering are both turned off for this node.
            CanChangeMatchedTerminals = false;
            CanReorderChunks = false;
        }

        /// <inheritdoc/>
        protected override void ProcessMouseMove(UIPosition position)
        {
            // Only hover tracking runs here; the base move handling, such as drag behaviour, is
            // not called.
            MouseOverTerminal = HitTestTerminal(position);
        }

        /// <inheritdoc/>
        protected override bool CanHighlightTerminalInChunk
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Handles mouse left button moves and identifies terminals being hit and opens editing terminal menu if required.
        /// </summary>
        /// <param name="position">The position where the mouse left button is pressed.</param>
        /// <returns>true if mouse event handled, false otherwise.</returns>
        protected override bool ProcessMouseLeftButtonDown(UIPosition position)
        {
            RegisterEventSelectionTerminalViewModel terminalViewModel = HitTestTerminal(position) as RegisterEventSelectionTerminalViewModel;
            if (terminalViewModel != null)
            {
                MouseClickTerminal = terminalViewModel;
                // A click on a selection terminal opens its switch commands as a popup and
                // consumes the click; other clicks pass through as unhandled.
                CreatePopupForCommands(MouseClickTerminal.SwitchCommands);
                  return true;
            }

            return false;
        }

        /// <inheritdoc/>
        protected override void DrawMouseOverGlyph(IListViewTerminalViewModel highlightTerminal, bool invertColors, DrawingContext drawingContext, SMRect highlightRect)
        {
            // The drop-down arrow is drawn only for terminals offering switch commands.
            if (highlightTerminal.SwitchCommands.Any())
            {
                GetDropDownArrow(invertColors).Render(this, drawingContext, highlightRect);
            }
        }

        /// <inheritdoc/>
        protected override TextAlignment GetTerminalTextAlignment(bool drawLeft)
        {
            return TextAlignment.Center;
        }
    }
}
