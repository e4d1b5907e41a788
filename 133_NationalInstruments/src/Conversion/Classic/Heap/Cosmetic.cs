/*
 * Converts a front-panel decoration read from the heap into a shape model. Post-traversal proceeds
 * only when the part has an image and one of the ancestor patterns checked by CanConvertDecoration
 * holds. The image's resource ID is then read as a decoration style and mapped to a rounded or
 * square rectangle, an ellipse, or a triangle in one of four orientations. The shape takes its
 * colors from ForeColor and BackColor, is added to a cluster or the front panel, and is positioned
 * and registered for auto layout; frame styles become a transparent shadow outline.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Cosmetic)]
    public class Cosmetic : Part
    {
        /// <summary>
        /// These three properties keep no fields; each reads and writes one bit of the base object
        /// flags, with NoTracking using the IndicatorOnly bit.
        /// </summary>
        public bool NoTracking
        {
            get { return GetFlag(BasicObjectFlag.IndicatorOnly); }
            set { SetFlag(BasicObjectFlag.IndicatorOnly, value); }
        }

        public bool CanUseImmediateDraw
        {
            get { return GetFlag(BasicObjectFlag.CanUseImmediateDraw); }
            set { SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); }
        }

        public bool Underlap
        {
            get { return GetFlag(BasicObjectFlag.Underlap); }
            set { SetFlag(BasicObjectFlag.Underlap, value); }
        }

        /// <summary>
        /// Its ResourceID selects the decoration style; without an image nothing is converted.
        /// </summary>
        [HeapTagName(HeapTagName.Image)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public ImageProxy Image { get; set; }

        [HeapTagName(HeapTagName.ForeColor)]
        [TagDataType(TagDataType.DColor)]
        public System.Drawing.Color ForeColor { get; set; }

        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.DColor)]
        public System.Drawing.Color BackColor { get; set; }
        
        /// <summary>
        /// True when the first ancestor is a Pane followed by optional Splitters and then a
        /// SuperCluster, when it is a Page inside a TabControl, when it is a Pane in a convertible
        /// cluster, or when it is a control grouper.
        /// </summary>
        private bool CanConvertDecoration
        {
            get
            {
                var ancestors = Ancestors.ToArray();

                // Only convert decorations on FrontPanelControllers
                bool isGrouperOnFrontPanelController = ancestors.Length >= 2 && (ancestors[0] is Pane);
                int pos = 1;

                // Skips any run of Splitter ancestors after the Pane; for example Pane, Splitter,
                // Splitter, SuperCluster ends with pos 3 on the SuperCluster, which allows
                // conversion.
                while (isGrouperOnFrontPanelController && (pos < ancestors.Length) && (ancestors[pos] is Splitter))
                {
                    ++pos;
                }

                bool canConvertToAppearanceProperty = isGrouperOnFrontPanelController && (pos < ancestors.Length) && (ancestors[pos] is SuperCluster);
                bool isFrontPanelTabControlPage = (ancestors[0] is Page) && (ancestors[1] is TabControl);
                bool isInsideConvertibleCluster = IsInsideConvertibleCluster(ancestors);
                var isControlGrouper = ClassicConversionHelpers.IsControlGrouper(ancestors[0]);

                return (canConvertToAppearanceProperty || isFrontPanelTabControlPage || isInsideConvertibleCluster || isControlGrouper);
            }
        }

        /// <summary>
        /// Requires a Pane inside a StdCluster and excludes the case where the next two ancestors
        /// are an IndexArray and then a MapDDO; for example Pane, StdCluster alone qualifies, while
        /// Pane, StdCluster, IndexArray, MapDDO does not.
        /// </summary>
        private static bool IsInsideConvertibleCluster(BasicObject[] ancestors)
        {
            return ancestors[0] is Pane && ancestors[1] is StdCluster && (ancestors.Length < 4 || !(ancestors[2] is IndexArray && ancestors[3] is MapDDO));
        }

        /// <summary>
        /// Uses one radius for both axes, so a radius of 0 gives square corners.
        /// </summary>
        private RoundedRectModel CreateRectangle(float cornerRadius)
        {
            // Grouper is a rectangle
            var rectangle = RoundedRectModel.Create(ElementCreateInfo.ForNew);
            rectangle.RadiusX = (rectangle.RadiusY = cornerRadius);
            return rectangle;
        }

        private EllipseModel CreateEllipse()
        {
            // Grouper is an ellipse
            return EllipseModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Builds the triangle in local coordinates from 0 to width and 0 to height; up and right
        /// triangles are drawn directly, and down and left ones come from flipping about the path's
        /// bounds center.
        /// </summary>
        private PathModel CreateTriangle(bool isUpOrDown, bool horizontalFlip, bool verticalFlip)
        {
            // Grouper is a triangle
            var path = PathModel.Create(ElementCreateInfo.ForNew);
            SMPoint origin;
            SMLineSegment segmentA, segmentB, segmentC;
            if (isUpOrDown)
            {
                // Base along the bottom edge with the apex at top center; for example a 20 by 10
                // part gives points (0,10), (20,10) and (10,0).
                origin = new SMPoint(0f, Bounds.Height);
                segmentA = new SMLineSegment(origin);
                segmentB = new SMLineSegment(new SMPoint(Bounds.Width, Bounds.Height));
                segmentC = new SMLineSegment(new SMPoint(Bounds.Width / 2f , 0));
            }
            else
            {
                // Base along the left edge with the apex at the middle of the right edge.
                origin = new SMPoint(0f, 0f);
                segmentA = new SMLineSegment(origin);
                segmentB = new SMLineSegment(new SMPoint(0, Bounds.Height));
                segmentC = new SMLineSegment(new SMPoint(Bounds.Width, Bounds.Height / 2f));
            }
            // Segments run from the origin to the apex and then to the other base corner, and
            // closing the figure returns it to the origin.
            var figures = new SMPathFigure(origin, new SMPathSegment[] { segmentA, segmentC, segmentB }).ToEnumerable();
            figures.FirstOrDefault().IsClosed = true;
            path.Data = new SMPathGeometry(figures);

            path.FlipShape(horizontalFlip, verticalFlip, path.Bounds.Center);
            return path;
        }

        /// <summary>
        /// Sets colors, places the shape in its parent, then positions it and records its original
        /// bounds for auto layout.
        /// </summary>
        private void ConfigureShapeModelProperties(BasicObjectConversionContext context, ShapeModel decoration)
        {
            // An empty ForeColor falls back to a black stroke, while the fill always uses
            // BackColor.
            decoration.Stroke = ForeColor.IsEmpty ? new SMSolidColorBrush(SMColors.Black) : new SMSolidColorBrush(ForeColor.ToSMColor());
            decoration.Fill = new SMSolidColorBrush(BackColor.ToSMColor());

            var tempY = BoundsRelativeToContainer.Y;
            var containerContext = context.VirtualInstrument.CurrentContainerContext;
            // With a container context, the shape is added only when the container visual is a
            // ClusterModel; with no container context it goes onto the front panel.
            if (containerContext != null)
            {
                if (containerContext.ContainerVisualElement is ClusterModel clusterModel)
                {
                    clusterModel.AddChild(decoration);
                }
            }
            else
            {
                context.VirtualInstrument.AddFrontPanelVisualElement(decoration);
            }

            // Position is relative to the container, while the size comes from the part's own
            // bounds.
            decoration.Bounds = new SMRect(BoundsRelativeToContainer.X, tempY, Bounds.Width, Bounds.Height);
            // Registers the bounds under the decoration's identifier so auto layout knows where it
            // started.
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMappingPanelItem(decoration.Identifier, decoration.Bounds);
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            ShapeModel decoration = null;
            if (Image == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            if (!CanConvertDecoration)
            {
                return AsyncHelpers.CompletedTask;
            }

            var decorationStyle = (DecorationStyle) Image.ResourceID; // we can get Fixed class ID, but there is no enum for it.
            bool isShadow = false;
            // Styles not listed here leave decoration null, so nothing is added.
            switch (decorationStyle)
            {
                case DecorationStyle.LoweredRoundedBox:
                case DecorationStyle.RoundedBoxSilver:
                case DecorationStyle.FlatRoundedBoxSilver:
                case DecorationStyle.FlatRoundedBox:
                case DecorationStyle.RaisedRoundedBox:
                case DecorationStyle.RecessedRoundedBox:
                    {
                        // Corner radius is a fifth of the shorter side; for example a 40 by 100
                        // box gets radius 8.
                        decoration = CreateRectangle(Math.Min(Bounds.Height, Bounds.Width) / 5f);
                        break;
                    }
                case DecorationStyle.ThickLoweredBox:
                case DecorationStyle.HorizontalSmoothBox:
                case DecorationStyle.VerticalSmoothBox:
                case DecorationStyle.RaisedBeveledBox:
                case DecorationStyle.HorizontalButtonBox:
                case DecorationStyle.FlatBox:
                case DecorationStyle.RaisedBox:
                case DecorationStyle.RecessedBox:
                    {
                        decoration = CreateRectangle(0);
                        break;
                    }
                case DecorationStyle.RecessedFrameSystem:
                case DecorationStyle.RecessedFrameUser:
                case DecorationStyle.RecessedFrameVI:
                case DecorationStyle.FrameShadow:
                    {
                        //This is a shadow drawn below (Z-wise) the control.
                        //The LV254 editor Control Conversion draw this as a "box with invisible border."
                        decoration = CreateRectangle(0);
                        isShadow = true;
                        break;
                    }
                case DecorationStyle.CircleSilver:
                case DecorationStyle.FlatCircleSilver:
                case DecorationStyle.FlatCircle:
                case DecorationStyle.RaisedCircle:
                case DecorationStyle.RecessedCircle:
                    {
                        decoration = CreateEllipse();
                        break;
                    }
                case DecorationStyle.RecessedUpTriangle:
                case DecorationStyle.RaisedUpTriangle:
                case DecorationStyle.FlatUpTriangle:
                    decoration = CreateTriangle(true, false, false);
                    break;
                case DecorationStyle.RecessedDownTriangle:
                case DecorationStyle.RaisedDownTriangle:
                case DecorationStyle.FlatDownTriangle:
                    // Down is the up triangle flipped vertically.
                    decoration = CreateTriangle(true, false, true);
                    break;
                case DecorationStyle.RecessedRightTriangle:
                case DecorationStyle.RaisedRightTriangle:
                case DecorationStyle.FlatRightTriangle:
                    decoration = CreateTriangle(false, false, false);
                    break;
                case DecorationStyle.RecessedLeftTriangle:
                case DecorationStyle.RaisedLeftTriangle:
                case DecorationStyle.FlatLeftTriangle:
                    // Left is the right triangle flipped horizontally.
                    decoration = CreateTriangle(false, true, false);
                    break;
            }
            if (decoration != null)
            {
                ConfigureShapeModelProperties(context, decoration);
                // Applied after ConfigureShapeModelProperties so the transparent fill and 2-unit
                // stroke replace the BackColor fill set there.
                if (isShadow)
                {
                    decoration.Fill = new SMSolidColorBrush(SMColors.Transparent);
                    decoration.StrokeThickness = 2;
                }
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
