/*
 * Paints SystemDiagram wire joints in one fixed black, ignoring the terminal and joint passed in
 * by the base class.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design.Styles.ResourceKeys;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Customized wire joint visual for SystemDiagram Wires
    /// </summary>
    internal class CableWireJointVisual : DefaultTerminalVisual
    {
        internal CableWireJointVisual ()
		{
        }

        protected override PlatformBrush GetTerminalVisualBrush(WireableTerminal terminal, WireJoint joint)
        {
            PlatformBrush brush = SystemDiagramBrushes.SDNIBlack;

            // If the shared resource brush is null, the framework's own black brush is used
            // instead, so joints still get a colour.
            if (brush != null)
            {
                return brush;
            }

            return System.Windows.Media.Brushes.Black;
        }
    }
}
