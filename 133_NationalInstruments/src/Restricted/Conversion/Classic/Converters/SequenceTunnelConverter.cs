/*
 * Places a next-gen flat sequence tunnel horizontally by converting a classic tunnel's
 * frame-relative position into an offset across the flat sequence's frames. It walks back from the
 * tunnel's frame to the first frame, adding each frame's width plus a fixed divider. This
 * overrides the Left value that the base converter copied from the classic bounds. Tunnels
 * matching neither branch keep that copied value.
 */
using System;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

/// <summary>
/// Class used for combining classic sequence tunnels to XCTD flat sequence tunnel.
/// </summary>
public class SequenceTunnelConverter : ITunnelConverter<SequenceTunnel, NationalInstruments.VI.SourceModel.FlatSequenceTunnel>
{
    /// <summary>
    /// The gap added between adjacent frames in every running offset.
    /// </summary>
    private const double FlatSequenceDividerWidth = 5;

    protected override void ConvertTunnelInternal(ITunnel currentGenTunnel, NationalInstruments.VI.SourceModel.FlatSequenceTunnel nextGenTunnel)
    {
        NestedDiagram nestedDiagram;

        // For these tunnels the frame's own width counts too: with frames 100 and 80 wide and the
        // tunnel on the second, Left is 85 + 105 = 190.
        if (currentGenTunnel is FlatSequenceTunnel ||
            (currentGenTunnel is SequenceTunnel && nextGenTunnel.Relationship == BorderNodeRelationship.PrimaryOuter))
        {
            nestedDiagram = nextGenTunnel.SiblingTerminals.ElementAt(0).Diagram as NestedDiagram;

            double inputAdjustment = 0;
            while (!nestedDiagram.IsFirstNestedDiagram)
            {
                inputAdjustment += nestedDiagram.Width + FlatSequenceDividerWidth;
                nestedDiagram = nestedDiagram.PreviousNestedDiagram;
            }

            inputAdjustment += nestedDiagram.Width + FlatSequenceDividerWidth;

            nextGenTunnel.Left = (float)inputAdjustment;
        }
        else if (currentGenTunnel is SequenceTunnel)
        {
            nestedDiagram = nextGenTunnel.InnerTerminals.ElementAt(0).Diagram as NestedDiagram;
            var lastNestedDiagram = nestedDiagram;

            double outputAdjustment = 0;

            var wasOutsideOfSequenceFrameBounds = false;
            // The snap to the right edge is only considered in the last frame, and only when the
            // classic owner chain reaches a sequence frame. Otherwise the flag stays false.
            if (lastNestedDiagram.IsLastNestedDiagram)
            {
                var frame = ((SequenceTunnel)currentGenTunnel).Owner.Owner as SequenceFrame;
                if (frame != null)
                {
                    // True when the tunnel's left or right edge lies within one tunnel width of
                    // the frame's width, meaning it sat at the right border.
                    wasOutsideOfSequenceFrameBounds = Math.Abs(currentGenTunnel.Bounds.X - frame.Bounds.Width) <= currentGenTunnel.Bounds.Width ||
                                            Math.Abs(currentGenTunnel.Bounds.Right - frame.Bounds.Width) <= currentGenTunnel.Bounds.Width;
                }
            }

            while (!nestedDiagram.IsFirstNestedDiagram)
            {
                nestedDiagram = nestedDiagram.PreviousNestedDiagram;
                outputAdjustment += nestedDiagram.Width + FlatSequenceDividerWidth;
            }

            // With frames 100 and 80 and the tunnel at X 30 in the second, Left is 105 + 30 = 135.
            // At the last frame's edge it is 105 + 80 = 185.
            outputAdjustment += wasOutsideOfSequenceFrameBounds ? lastNestedDiagram.Width : currentGenTunnel.Bounds.X;

            nextGenTunnel.Left = (float)outputAdjustment;
        }
    }
}
