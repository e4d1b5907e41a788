using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Utility helper methods for Terminals in the System Diagram.
    /// </summary>
    internal static class SystemDiagramTerminalUtilities
    {
        public const string BackplaneArrowIconBaseName = "BackplanePLXArrow";

        /// <summary>
        /// Create a custom endpoint icon name that can be used with GenerateWireEndpointImage
        /// </summary>
        /// <param name="iconBaseName">The name of the base PLX icon from which to generate the directed icon.</param>
        /// <param name="side">Side the wire is connected to</param>
        /// <returns>custom endpoint icon name</returns>
        public static string BuildDirectedCustomEndpointIconName(string iconBaseName, CommonModel.TerminalSide side)
        {
            if (!string.IsNullOrEmpty(iconBaseName))
            {
                // For example, "BackplanePLXArrow" on the Top side becomes
                // "BackplanePLXArrowDown". An empty or null base name gives an empty string rather
                // than a bare suffix.
                return iconBaseName + ConnectedTerminalSideToArrowDirection(side);
            }
            else
            {
                return string.Empty;
            }
        }

        private static string ConnectedTerminalSideToArrowDirection(NationalInstruments.CommonModel.TerminalSide side)
        {
            switch (side)
            {
                case NationalInstruments.CommonModel.TerminalSide.NotConnectable:
                    break;
                case NationalInstruments.CommonModel.TerminalSide.Left:
                    return LocalizationHelpers.NotLocalized("Left");
                case NationalInstruments.CommonModel.TerminalSide.Right:
                    return LocalizationHelpers.NotLocalized("Right");
                // Top and Bottom map to opposite arrow words, Down and Up, while Left and Right
                // keep their own names.
                case NationalInstruments.CommonModel.TerminalSide.Top:
                    return LocalizationHelpers.NotLocalized("Down");
                case NationalInstruments.CommonModel.TerminalSide.Bottom:
                    return LocalizationHelpers.NotLocalized("Up");
            }
            // NotConnectable and any unlisted side both reach this assert and produce an empty
            // suffix.
            Log.Assert(1277368537u, false, "generating wire endpoint icon for terminal with invalid side property");
            return String.Empty;
        }

        /// <summary>
        /// Shifts a terminal based on the case where the terminal has a custom icon
        /// based on the side.
        /// </summary>
        /// <param name="suggestedPosition">The suggested position point to adjust, if necessary.</param>
        /// <param name="terminal">The terminal to be shifted.</param>
        public static void SetHotspotPositionForDiagramLayout<TTerminalType>(TTerminalType terminal,
            SMPoint suggestedPosition)
            where TTerminalType : WireableTerminal, ISystemDiagramTerminal
        {
            // Terminals with a custom endpoint icon move inward by 3 units horizontally or outward
            // by 7 vertically. For example, a Left terminal suggested at X=10 ends at X=13.
            if (terminal.HasCustomEndpointIcon)
            {
                var side = terminal.Side;
                switch (side)
                {
                    case CommonModel.TerminalSide.Left:
                        suggestedPosition.X += 3;
                        break;
                    case CommonModel.TerminalSide.Right:
                        suggestedPosition.X -= 3;
                        break;
                    case CommonModel.TerminalSide.Top:
                        suggestedPosition.Y -= 7;
                        break;
                    case CommonModel.TerminalSide.Bottom:
                        suggestedPosition.Y += 7;
                        break;
                    case CommonModel.TerminalSide.NotConnectable:
                    default:
                        Log.Assert(357330689u, false, "setting hotspot on terminal with invalid side property");
                        break;
                }
            }
            // Both coordinates are rounded after any shift, so a hotspot always lands on whole
            // units, for example 12.6 becomes 13.
            suggestedPosition.X = (float)Math.Round(suggestedPosition.X);
            suggestedPosition.Y = (float)Math.Round(suggestedPosition.Y);
            terminal.Hotspot = suggestedPosition;
        }
    }
}
