using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.Mxi.Resources;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// A class that represents the configuration of link widths and offsets of a particular MXI connector will take.
    /// </summary>
    [Serializable]
    public class ConnectorConfiguration
    {
        /// <summary>
        /// Width and offset alone leave the total width and start index at zero, and equality still
        /// compares those fields.
        /// </summary>
        internal ConnectorConfiguration(ConnectorDirection direction, int width, int offset)
            : this(direction, width, offset, 0, 0)
        {
        }
        internal ConnectorConfiguration(ConnectorDirection direction, int width, int offset, int totalWidth)
            : this(direction, width, offset, totalWidth, 0)
        {
        }

        internal ConnectorConfiguration(ConnectorDirection direction, int width, int offset, int totalWidth, int startIndex)
        {
            Direction = direction;
            Width = width;
            Offset = offset;
            TotalWidth = totalWidth;
            StartIndex = startIndex;
        }

        /// <summary>
        /// Gets the connector direction.
        /// </summary>
        public ConnectorDirection Direction { get; }
        /// <summary>
        /// Gets the width of the physical connection the connector takes.
        /// </summary>
        public int Width { get; }

        /// <summary>
        /// Gets the offset of the physical connection the connector takes.
        /// </summary>
        public int Offset { get; }

        /// <summary>
        /// Gets the maximum width that the connector could take.
        /// </summary>
        public int TotalWidth { get; }

        /// <summary>
        /// Gets the starting index of the connector that it takes.
        /// </summary>
        public int StartIndex { get; }

        /// <summary>
        /// Gets the display name of the connector configuration
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The port number is one-based and counts from the start of the bank. For example,
                // StartIndex 4 and Offset 2 give port 7.
                var portNumber = StartIndex + Offset + 1;
                // Widths of zero or one use the single-port format. The lane count is Width * 4,
                // so width 1 shows 4 lanes.
                if (Width <= 1)
                {
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.ReconfigurableMxiConnector_DisplayName_SinglePort,
                        portNumber,
                        Width * 4);
                }
                else
                {
                    // For example, portNumber 5 with Width 2 gives the range 5 to 6 and 8 lanes.
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.ReconfigurableMxiConnector_DisplayName_MultiplePorts,
                        portNumber,
                        portNumber + Width - 1,
                        Width * 4);
                }
            }
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // All five fields take part, so configurations that differ only in TotalWidth or
            // StartIndex are not equal.
            if (obj is ConnectorConfiguration other)
            {
                return other.Direction == Direction
                    && other.Width == Width
                    && other.Offset == Offset
                    && other.TotalWidth == TotalWidth
                    && other.StartIndex == StartIndex;
            }
            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same fields as Equals, which is required for its use as a dictionary key
            // during model swaps.
            return HashCodeHelper.CombineHashCodes(
                Direction.GetHashCode(),
                HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(Width.GetHashCode(), Offset.GetHashCode()),
                HashCodeHelper.CombineHashCodes(TotalWidth.GetHashCode(), StartIndex.GetHashCode())));
        }
    }

    /// <summary>
    /// Provides configuration data for creating a downstream MXI connector.
    /// </summary>
    public class DownstreamMxiConnectorConfigData : MxiConnectorConfigData
    {
        /// <summary>
        /// The index of the port that this connector should use.
        /// </summary>
        public int DownstreamPortIndex { get; }

        /// <summary>
        /// Creates a new instance of <see cref="DownstreamMxiConnectorConfigData"/> using the specified connector name and port index.
        /// </summary>
        /// <param name="connectorName">The catalog name of the custom connector.</param>
        /// <param name="downstreamPortIndex">The index of the port that this connector should use.</param>
        public DownstreamMxiConnectorConfigData(XName connectorName, int downstreamPortIndex = 0)
            : this(connectorName, FormattableString.Invariant($"Port {downstreamPortIndex + 1}"), downstreamPortIndex)
        {

        }

        /// <summary>
        /// Creates a new instance of <see cref="DownstreamMxiConnectorConfigData"/> using the specified name.
        /// </summary>
        /// <param name="connectorName">The catalog name of the custom connector.</param>
        /// <param name="name">The name of the configuration.</param>
        /// <param name="downstreamPortIndex">The index of the port that this connector should use.</param>
        public DownstreamMxiConnectorConfigData(XName connectorName, string name, int downstreamPortIndex)
            : base(connectorName, name)
        {
            DownstreamPortIndex = downstreamPortIndex;
        }

        /// <summary>
        /// Creates multiple <see cref="MxiConnectorConfigData"/> objects of a given input type.
        /// </summary>
        /// <param name="catalogItemName">The name of catalog item.</param>
        /// <param name="count">The number of connectors.</param>
        public static IEnumerable<MxiConnectorConfigData> ConstructMultiple(XName catalogItemName, int count)
        {
            // This creates one connector per zero-based index, named "Port 1" through "Port
            // count". A count of zero gives an empty sequence, and a negative count throws.
            return Enumerable.Range(0, count).Select((portNumber) => new DownstreamMxiConnectorConfigData(catalogItemName, portNumber));
        }
    }
}
