/*
 * Builds and caches images of reconfigurable connectors. Each image is a row of up to four port
 * circles, optionally preceded by a direction icon, and the connector's own ports are drawn as one
 * wide shape labelled with port numbers. GetReconfigurableConnectorImage validates the info and
 * returns a cached image when the same info was seen before. Otherwise GenerateRenderData yields
 * nine-grid and text pieces, each placed by a left margin, and RenderData.NineGridToImage renders
 * them at the size from GetReconfigurableConnectorWidth. The vector sources and brushes are static
 * and lazily created, and the cache is a static dictionary keyed by the info.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Vector images that represent reconfigurable connectors.
    /// </summary>
    public static class SystemDiagramReconfigurableConnectorImages
    {
        /// <summary>
        /// This value is set from FPGA IO Core. 
        /// </summary>
        const int _maxSupportedPorts = 4;            
        
        /// <summary>
        /// Port circles are 20 across with 3 between neighbours, so n ports span 23n - 3.
        /// </summary>
        const int _portCircleDiameter = 20;
        const int _portCircleSpacing = 3;
        const int _portNumberFontSize = 12;
        const int _connectorDirectionIconWidthHeight = 16;
        /// <summary>
        /// The direction icon is 16 square, but it reserves a gutter of twice that, 32, before the
        /// first port.
        /// </summary>
        const int _connectorDirectionGutter = _connectorDirectionIconWidthHeight + _connectorDirectionIconWidthHeight;

        /// <summary>
        /// The height of a reconfigurable connector.
        /// </summary>
        public const int ReconfigurableConnectorHeight = 20;

        /// <summary>
        /// Saves reconfigurable connector images so we don't have to regenerate them
        /// each time we request an image.
        /// </summary>
        static readonly IDictionary<ReconfigurableConnectorInfo, PlatformImage> _reconfigurableConnectorImages =
            new Dictionary<ReconfigurableConnectorInfo, PlatformImage>();

        /// <summary>
        /// Saves NineGridSource vectors by number of ports.
        /// (Port width 1 in index 0, port width 2 in index 1, and so on.
        /// </summary>
        static readonly LazyVectorSource[] _reconfigurablePortByWidth =
            new[]
            {
                SystemDiagramConnectorImages.ReconfigurableConnectorWidth1,
                SystemDiagramConnectorImages.ReconfigurableConnectorWidth2,
                SystemDiagramConnectorImages.ReconfigurableConnectorWidth3,
                SystemDiagramConnectorImages.ReconfigurableConnectorWidth4
            };

        /// <summary>
        /// The small image of an upstream port.
        /// </summary>
        public static PlatformImage SmallUpstreamPortImage
        {
            // These small one-direction images come straight from the shared connector image set
            // on each get.
            get { return SystemDiagramConnectorImages.UpstreamConnectorSmall.Value; }
        }

        /// <summary>
        /// The small image of a downstream port.
        /// </summary>
        public static PlatformImage SmallDownstreamPortImage
        {
            get { return SystemDiagramConnectorImages.DownstreamConnectorSmall.Value; }
        }

        #region Reconfigurable Ports

        /// <summary>
        /// Gets the image of a reconfigurable connector.
        /// </summary>
        public static PlatformImage GetReconfigurableConnectorImage(ReconfigurableConnectorInfo info)
        {
            // The checks run in this order: width at least 1, offset not negative, TotalWidth
            // defaulted or capped at 4, and then the selected span must fit. For example, Width 2,
            // Offset 3 and TotalWidth 4 fail because 2 + 3 > 4.
            if (info.Width <= 0)
            {
                throw new ArgumentException(@"The width must be greater than 0.", nameof(info));
            }

            if (info.Offset < 0)
            {
                throw new ArgumentException(@"The offset cannot be negative.", nameof(info));
            }

            // A zero TotalWidth is replaced by four before both the span check and the cache
            // lookup, so the cache key carries the replaced value.
            if (info.TotalWidth == 0)
            {
                info.TotalWidth = _maxSupportedPorts;
            }
            else if (info.TotalWidth > _maxSupportedPorts)
            {
                throw new ArgumentException($@"The total width cannot exceed the max supported ports ({_maxSupportedPorts}).", nameof(info));
            }
            
            if (info.Width + info.Offset > info.TotalWidth)
            {
                throw new ArgumentException($@"Sum of width and offset cannot exceed {info.TotalWidth}.", nameof(info));
            }

            PlatformImage requestedImage;
            // On a hit the same PlatformImage instance is returned, so callers share cached
            // images.
            if (_reconfigurableConnectorImages.TryGetValue(info, out requestedImage))
            {
                return requestedImage;
            }

            // GenerateRenderData is an iterator, so its pieces are produced as the renderer
            // enumerates them.
            var map = GenerateRenderData(info);
            var width = GetReconfigurableConnectorWidth(info);

            var size = new SMSize(width, ReconfigurableConnectorHeight);
            requestedImage = (PlatformImage)RenderData.NineGridToImage(map, size);
            // Assigning through the indexer instead of calling Add means an existing key is
            // overwritten rather than throwing.
            _reconfigurableConnectorImages[info] = requestedImage;
            return requestedImage;
        }

        private static int GetReconfigurableConnectorWidth(ReconfigurableConnectorInfo info)
        {
            // For TotalWidth 3 the ports take 60 + 6 = 66, and an assigned direction adds the 32
            // gutter, giving 98. The height is always the fixed 20.
            var portsWidth = _portCircleDiameter * info.TotalWidth + _portCircleSpacing * (info.TotalWidth - 1);
            var connectorDirectionWidth = info.Direction == ConnectorDirection.Unassigned ? 0 : _connectorDirectionGutter;
            return portsWidth + connectorDirectionWidth;
        }

        private static IEnumerable<RenderData> GenerateRenderData(ReconfigurableConnectorInfo info)
        {
            // leftMargin is the x position of the current port, and it starts after the gutter
            // when a direction icon is drawn.
            var leftMargin = 0;
            if (info.Direction != ConnectorDirection.Unassigned)
            {
                yield return GenerateConnectorDirectionRenderData(info.Direction);
                leftMargin = _connectorDirectionGutter;
            }

            for (var i = 0; i < info.TotalWidth; i++)
            {
                // A narrow circle is drawn for each unselected index, and a single wide shape is
                // drawn at i == Offset. Later selected indices draw no circle. For TotalWidth 4,
                // Offset 1 and Width 2, i=0 is narrow, i=1 is two ports wide, i=2 draws nothing
                // and i=3 is narrow.
                if (i <= info.Offset || i >= info.Offset + info.Width)
                {
                    yield return GeneratePortCircleRenderData(leftMargin, i, info.Width, info.Offset, info.Exists);
                }

                // Each selected port is labelled FirstPortDisplayNumber plus its absolute index,
                // so FirstPortDisplayNumber 1 with Offset 1 and Width 2 gives labels 2 and 3.
                if (i >= info.Offset && i < (info.Offset + info.Width))
                {
                    yield return GeneratePortNumberRenderData(leftMargin, info.FirstPortDisplayNumber + i);
                }

                // The margin advances by one pitch, 23, on every index even when nothing was
                // drawn, so the labels over the wide shape stay aligned with their ports.
                leftMargin += _portCircleDiameter + _portCircleSpacing;
            }
        }

        private static RenderData GenerateConnectorDirectionRenderData(ConnectorDirection direction)
        {
            // Any direction other than Upstream gets the downstream icon, and the only caller
            // skips Unassigned. The 2 + 16 + 2 vertical extent matches the connector height of 20.
            var nineGridData = new NineGridData((NineGridSource)(direction == ConnectorDirection.Upstream
                                                   ? _reconfigurableUpstreamConnector.Value
                                                   : _reconfigurableDownstreamConnector.Value))
            {
                Height = _connectorDirectionIconWidthHeight,
                Width = _connectorDirectionIconWidthHeight,
                Margin = new Thickness(0, 2, 0, 2)
            };
            return nineGridData;
        }

        private static RenderData GeneratePortCircleRenderData(int leftMargin, int index, int portWidth, int portOffset, bool exists)
        {
            // Because of the caller's filter, a selected index only arrives here at index ==
            // Offset. The shape then spans portWidth ports and is highlighted if the connector
            // exists, or 0.5-opacity gray if not. Unselected indices get a one-port, 0.25-opacity
            // gray shape.
            var isSelectedPort = index >= portOffset && index < (portOffset + portWidth);
            var width = isSelectedPort ? portWidth : 1;
            var brush = isSelectedPort ? (exists ? PlatformBrushes.NIHighlight : _availableCircleBrush.Value) : _unavailableCircleBrush.Value;

            // width - 1 picks the per-width vector. Validation keeps the width between 1 and 4,
            // and width 2 gives 2*20 + 3 = 43.
            var renderData = new NineGridData((NineGridSource)_reconfigurablePortByWidth[width-1].Value)
            {
                MaskBrush = brush,
                Width = width * _portCircleDiameter + (width - 1) * _portCircleSpacing,
                Height = _portCircleDiameter,
                Margin = new Thickness(leftMargin, 0, 0, 0)
            };
            return renderData;
        }

        private static RenderData GeneratePortNumberRenderData(int leftMargin, int portNumber)
        {
            var portDataRenderData = new TextData
            {
                Text = portNumber.ToString(CultureInfo.CurrentCulture),
                FontSize = _portNumberFontSize,
                FontStyle = SMFontStyles.Bold,
                Brush = new SMSolidColorBrush(SMColors.White)
            };
            // The text is measured unbounded and then centred in the circle. For example, text 8
            // wide and 16 high gets a left offset of 6 and a top offset of 2 - 1 = 1.
            var size = portDataRenderData.ComputeFitSize(new SMSize(double.PositiveInfinity, double.PositiveInfinity));
            var topMargin = (_portCircleDiameter - size.Height) / 2.0f - 1.0f; //There's an empty line at the top of the text
            var addedLeftMargin = (_portCircleDiameter - size.Width) / 2.0f;
            portDataRenderData.Margin = new Thickness(leftMargin + addedLeftMargin, topMargin, 0, 0);

            return portDataRenderData;
        }

        #endregion

        /// <summary>
        /// Vector source for the upstream connector direction icon.
        /// </summary>
        static readonly LazyVectorSource _reconfigurableUpstreamConnector =
            CreateVectorSource("PartsView_Upstream16x16.xml");

        /// <summary>
        /// Vector source for the downstream connector direction icon.
        /// </summary>
        static readonly LazyVectorSource _reconfigurableDownstreamConnector =
            CreateVectorSource("PartsView_Downstream16x16.xml");

        static LazyVectorSource CreateVectorSource(string name)
        {
            // Both direction icons are looked up by file name in the connector images folder.
            return new LazyVectorSource(typeof(SystemDiagramReconfigurableConnectorImages),
                "SystemDiagram/Design/Images/Connector", name);
        }

        /// <summary>
        /// Brush for port circles that are not part of the connector.
        /// </summary>
        static readonly Lazy<PlatformBrush> _unavailableCircleBrush = new Lazy<PlatformBrush>(() => CreateSemiOpaqueBrush(PlatformBrushes.NIGrayCool36, .25));

        /// <summary>
        /// Brush for port circles of a connector that does not exist.
        /// </summary>
        static readonly Lazy<PlatformBrush> _availableCircleBrush = new Lazy<PlatformBrush>(() => CreateSemiOpaqueBrush(PlatformBrushes.NIGrayCool36, .5));

        static PlatformBrush CreateSemiOpaqueBrush(PlatformBrush brush, double opacity)
        {
            // A null brush is returned as is rather than cloned.
            if (brush == PlatformBrush.NullBrush)
            {
                return brush;
            }

            // CloneCurrentValue gives a separate copy, so setting Opacity leaves the shared
            // platform brush unchanged. The copy is returned as a PlatformBrush.
            var opaqueBrush = brush.Brush.CloneCurrentValue();
            opaqueBrush.Opacity = opacity;
            return opaqueBrush;
        }
    }
}
