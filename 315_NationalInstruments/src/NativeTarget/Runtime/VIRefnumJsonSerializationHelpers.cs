/*
 * Turns connector-pane layout and parameter metadata into the integer codes written when refnums
 * are serialized. A pane size packs width and height, each in tenths, into one integer. A terminal
 * position packs its side into bits 7 and 8 and its index into the low bits. A parameter's passing
 * rule becomes flag bits. The methods share no state and can be called in any order.
 */
using System;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Helper functions for serialization or deserialization of refnums.
    /// </summary>
    public static class VIRefnumJsonSerializationHelpers
    {
        /// <summary>
        /// Encodes the size for ConnectorPaneSize
        /// </summary>
        public static string EncodeConnectorPaneSize(int height, int width)
        {
            // Integer division drops remainders, so width 100 and height 57 give (10 << 8) | 5 =
            // 2565; height / 10 must stay below 256 to remain inside the low byte.
            int encoded = (width / 10) << 8; // width is 8 high bits
            encoded |= (height / 10); // height is 8 lower bits
            return encoded.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Encodes the position for ConnectorPanePosition
        /// </summary>
        public static string EncodeConnectorPanePositionValue(string? connectorPaneParameterName)
        {
            short connectorPanePosition = 0;
            // A null, empty or unparseable parameter name yields "-1", the same code as a terminal
            // on side Other.
            if (string.IsNullOrEmpty(connectorPaneParameterName) || !SideIndex.TryParseSideIndex(connectorPaneParameterName!, out SideIndex sideIndex))
            {
                return LocalizationHelpers.NotLocalized("-1");
            }
            TerminalSide side = sideIndex.Side;
            switch (side)
            {
                case TerminalSide.Other:
                    return LocalizationHelpers.NotLocalized("-1");
                case TerminalSide.Right:
                    connectorPanePosition = 1 << 8;
                    break;
                case TerminalSide.Left:
                    // Left sets neither side bit, so the result is the bare index.
                    connectorPanePosition = 0 << 8;
                    break;
                case TerminalSide.Bottom:
                    connectorPanePosition = 1 << 7;
                    break;
                case TerminalSide.Top:
                    connectorPanePosition = (1 << 8) | (1 << 7);
                    break;
            }
            // The index shares bits with the side flags, so it must stay below 128; Top with index
            // 3 gives 384 | 3 = 387.
            int encoded = (short)sideIndex.Index | connectorPanePosition;
            return encoded.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert ValriTor to PTAB value
        /// </summary>
        public static uint GetPtabValue(ValriTor parameter)
        {
            const uint optional = 1 << 8;
            const uint byRef = 1 << 11;
            const uint autoPointerHere = 1 << 12;
            const uint matrixData = 1 << 15;

            uint result = 0;
            // The input rule applies by default, but an output-only parameter is marked optional
            // and uses its output rule instead.
            NIParameterPassingRule passingRule = parameter.GetInputParameterPassingRule();
            if (parameter.IsOutputOnlyParameter())
            {
                result |= optional;
                passingRule = parameter.GetOutputParameterPassingRule();
            }
            // Any other passing rule adds no flag, so the result can be 0.
            switch (passingRule)
            {
                case NIParameterPassingRule.ByRef:
                    result |= byRef;
                    break;
                case NIParameterPassingRule.CanBeAutoPointerHere:
                    result |= autoPointerHere;
                    break;
                case NIParameterPassingRule.MatrixData:
                    result |= matrixData;
                    break;
            }
            return result;
        }
    }
}
