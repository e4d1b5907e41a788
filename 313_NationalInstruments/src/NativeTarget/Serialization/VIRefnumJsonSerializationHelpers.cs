using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Serialization
{
    internal static class VIRefnumJsonSerializationHelpers
    {
        /// <summary>
        /// Encode the connector pane size into the (height, width) format
        /// </summary>
        /// <param name="height">The height in pixels</param>
        /// <param name="width">The width in pixels</param>
        /// <returns>String with the (height, width) encoded into an int</returns>
        public static string EncodeConnectorPaneSize(int height, int width)
        {
            // Pixel sizes are truncated to tens, with width in the second byte and height in the
            // low byte. Example: height 40, width 60 gives (6 << 8) | 4 = 1540. Values of 2560
            // pixels or more spill out of their byte.
            var encodedValue = (width / 10) << 8; // Width of connector pane terminals
            encodedValue |= (height / 10); // Height of connector terminals
            return encodedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Get the connector pane index value for the terminal in the given parameter name using the
        /// NILV conventions: -1 if not used, otherwise 0 (Left), 128 (Bottom), 256 (Right), 384 (Top)
        /// and a first to last indexing from 0-7 that fits into the lower 7 bits.
        /// </summary>
        /// <param name="connectorPaneParameterName">connector pane param name</param>
        public static string EncodeConnectorPanePositionValue(string connectorPaneParameterName)
        {
            // Each side takes its own multiple of 128, so the index must fit in the low 7 bits.
            // Example: Right with index 3 gives 256 | 3 = 259.
            short side = 0;
            if (string.IsNullOrEmpty(connectorPaneParameterName) ||
                !SideIndex.TryParseSideIndex(connectorPaneParameterName, out var sideIndex))
            {
                // A missing or unparsable name means the terminal is not on the pane and is
                // encoded as -1.
                return "-1";
            }

            switch (sideIndex.Side)
            {
                case TerminalSide.Left:
                    side = 0;
                    break;
                case TerminalSide.Bottom:
                    side = 128;
                    break;
                case TerminalSide.Right:
                    side = 256;
                    break;
                case TerminalSide.Top:
                    side = 384;
                    break;
                // Any other side cannot be encoded and is treated as unused.
                default:
                    return "-1";
            }

            var encodedValue = (short)((short)sideIndex.Index | side);
            return encodedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds a flag word from the parameter direction and its passing rule. An output-only
        /// parameter sets 0x0100 and takes its rule from the output side; all others use the input
        /// rule.
        /// </summary>
        public static uint GetPtabValue(ValriTor parameter)
        {
            uint ptabValue = 0;
            NIParameterPassingRule passingRule = parameter.GetInputParameterPassingRule();

            if (parameter.IsOutputOnlyParameter())
            {
                ptabValue |= 0x0100;
                passingRule = parameter.GetOutputParameterPassingRule();
            }

            // The rules are mutually exclusive, so at most one of 0x0800, 0x1000 or 0x8000 is
            // added; any other rule adds no bit.
            if (passingRule == NIParameterPassingRule.CloneOnReturn)
            {
                ptabValue |= 0x0800;
            }
            else if (passingRule == NIParameterPassingRule.ShareOnReturn)
            {
                ptabValue |= 0x1000;
            }
            else if (passingRule == NIParameterPassingRule.ReuseOrUpAllocateOnReturn)
            {
                ptabValue |= 0x8000;
            }

            return ptabValue;
        }
    }
}
