/*
 * Supplies the brush for joints on cable wires. It uses SystemDiagramBrushes.SDNIBlack and falls
 * back to the WPF black brush when that resource is null.
 */
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class CableWireJointVisual : DefaultTerminalVisual
    {
        internal CableWireJointVisual()
        {
        }

        protected override Core.PlatformBrush GetTerminalVisualBrush(WireableTerminal terminal, WireJoint joint)
        {
            var tBrush = SystemDiagramBrushes.SDNIBlack;

            if (tBrush != null)
            {
                return tBrush;
            }

            return Brushes.Black;
        }
    }
}
