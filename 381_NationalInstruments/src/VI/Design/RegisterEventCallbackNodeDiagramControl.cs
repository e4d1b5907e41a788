/*
 * Renders the Register Event Callback node as a list view whose terminals can't be rematched or
 * reordered. A left click on a selection terminal that has switch commands opens a context menu at
 * the mouse. Mouse movement tracks the hovered terminal, and a drop-down glyph marks highlighted
 * terminals that have switch commands. MouseClickTerminal holds the clicked terminal and is
 * cleared when its menu closes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A <see cref="NodeListViewControl"/> for rendering the Register Event Callback node.
    /// </summary>
    public class RegisterEventCallbackNodeDiagramControl : NodeListViewControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RegisterEventCallbackNodeDiagramControl()
        {
            CanChangeMatchedTerminals = false;
            CanReorderChunks = false;
        }

        /// <summary/>
        protected override void ProcessMouseMove(NationalInstruments.Core.UIPosition position)
        {
            // This runs on every move, so it takes whatever HitTestTerminal returns, including
            // null when the mouse is off every terminal.
            MouseOverTerminal = HitTestTerminal(position);
        }

        /// <summary/>
        protected override bool ProcessMouseLeftButtonDown(NationalInstruments.Core.UIPosition position)
        {
            // Only hits on a RegisterEventSelectionTerminalViewModel are handled; a miss or any
            // other terminal type returns false to report the click as unhandled.
            if (HitTestTerminal(position) is RegisterEventSelectionTerminalViewModel terminal)
            {
                MouseClickTerminal = terminal;

                // A terminal with no switch commands is still recorded and the click reported
                // handled, but no menu opens and nothing here clears MouseClickTerminal.
                if (MouseClickTerminal.SwitchCommands.Any())
                {
                    var contextMenu = new ShellContextMenu();

                    contextMenu.AddCommands(this, MouseClickTerminal, MouseClickTerminal.SwitchCommands);

                    contextMenu.PlacementTarget = this;
                    contextMenu.Placement = PlacementMode.MousePoint;
                    // Zero offsets place the menu exactly at the mouse point.
                    contextMenu.HorizontalOffset = 0;
                    contextMenu.VerticalOffset = 0;
                    contextMenu.IsOpen = true;

                    // Binding IsDropDownOpenProperty to the menu's IsOpen keeps the control's
                    // drop-down state in step with the menu as it opens and closes.
                    Binding contextMenuBinding = new Binding("IsOpen") { Source = contextMenu };
                    SetBinding(NodeListViewControl.IsDropDownOpenProperty, contextMenuBinding);

                    // The context menu is not part of the nested tree but rather exists as a child
                    // of the popup control that exists in the visual tree as a child of the terminal.
                    // Clear the MouseClickTerminal when the menu closes.
                    contextMenu.Closed += (sender, args) =>
                    {
                        MouseClickTerminal = null;
                    };
                }

                return true;
            }

            return false;
        }

        /// <summary/>
        protected override void DrawMouseOverGlyph(
            IListViewTerminalViewModel highlightTerminal,
            bool invertColors,
            System.Windows.Media.DrawingContext drawingContext,
            SMRect highlightRect)
        {
            // The glyph appears only on terminals with switch commands, the same ones whose click
            // opens a menu.
            if (highlightTerminal.SwitchCommands.Any())
            {
                var glyph = new NineGridData
                {
                    VectorSource = NineGridParsing.LoadVectorImage(typeof(PlatformFrameworkResourceKey), "Resources/DropDownGlyph_96.xml"),
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Center,
                    Margin = new Thickness(5, 0, 5, 1),
                    MaskBrush = invertColors ? Brushes.White : OrangeBrush
                };
                // Drawn right-aligned and vertically centered in the highlight rectangle, white
                // when colors are inverted and orange otherwise.
                glyph.Render(this, drawingContext, highlightRect);
            }
        }

        /// <summary/>
        protected override TextAlignment GetTerminalTextAlignment(bool drawLeft)
        {
            // Terminal text is centered whichever side it is drawn on.
            return TextAlignment.Center;
            }
        }
}
