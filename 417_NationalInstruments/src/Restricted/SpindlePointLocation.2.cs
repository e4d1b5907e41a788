using System;
using System.Drawing;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Definition of the possible locations the spindle point of a circular scale can be located.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand,
        PublicKey="00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
    public abstract partial class SpindlePointLocation: EnumObject
    {
        #region Definition of the spindle locations
        /// <summary>
        /// Defines the middle spindle point location.
        /// </summary>
        private class CenterLocation: SpindleLocationBase
        {
            /// <summary>
            /// Gets the blend weight.
            /// </summary>
            public override float BlendWeight
            {
                // Used by AdjustShield to blend old and new scale bounds. Here the old bound gets
                // weight 0.5.
                get { return 0.5f; }
            }

            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"Middle"; }
            }

            /// <summary>
            /// Returns the spindle point when the label shield were not used.
            /// </summary>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The non-shielded spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF rawSpindlePoint, RectangleF labelArea)
            {
                // With a centered spindle the label area does not move the point.
                return rawSpindlePoint;
            }

            /// <summary>
            /// Gets the shielded spindle point.
            /// </summary>
            /// <param name="radialAxis">The circular area.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point, that is, without using a label shield.</param>
            /// <param name="shieldRadius">The shield radius.</param>
            /// <returns>The shielded spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                return rawSpindlePoint;
            }

            /// <summary>
            /// Adjusts the spindle point if the scale labels are being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>Returns the spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // A centered spindle is never moved for clipped labels.
                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point of the circular scale. This may or may not use label shield.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <returns>The spindle point of the circular scale.</returns>
            public override PointF GetSpindlePoint(SpindleLayoutArgs arrangeArgs)
            {
                Rectangle plotRectangle = arrangeArgs.Bounds;
                // Width / 2 and Height / 2 are integer divisions. An odd size rounds the center
                // down, for example Width 201 gives an offset of 100.
                PointF rawSpindlePoint = new Point(plotRectangle.X + plotRectangle.Width / 2, plotRectangle.Y + plotRectangle.Height / 2);
                return AdjustSpindlePointForArc(arrangeArgs, rawSpindlePoint);
            }

            /// <summary>
            /// Returns the spindle point when one width or height independent scale is being used.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // A centered spindle has no edge to flush against, so it is returned unchanged.
                return spindlePoint;
            }

            /// <summary>
            /// Gets the radius for this scale from the spindle and label offsets.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The radius for this scale.</returns>
            public override float GetRadiusFromSpindlePoint(SpindleLayoutArgs arrangeArgs, PointF spindlePoint)
            {
                Rectangle plotRect = arrangeArgs.Bounds;
                float min, max;
                float maxRadius = 0.0f;
                float radius1, radius2, spindleAngle;
                // min and max are the ordered endpoints from ClassifyArcSector. They are only
                // meaningful for the two-sector shapes; the three-sector cases use
                // SelectSpindleAngle instead.
                ArcSectorFlags sectors = ClassifyArcSector(arrangeArgs, out min, out max);
                // Each arc shape is measured against the edge it opens away from, and the
                // resulting candidate radii are combined with GetMax. If no case matches, the
                // radius stays 0.
                switch (sectors)
                {
                    // Top half: the bottom edge is checked over 180..min and the right edge over
                    // max..90.
                    case ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight:
                        radius1 = MiddleBottom.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 180.0f, min);
                        radius2 = MiddleRight.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, max, 90.0f);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft:
                        radius1 = MiddleBottom.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, min, 0.0f);
                        radius2 = MiddleLeft.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, max, 90.0f);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.BottomRight:
                        radius1 = MiddleTop.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, min, 0.0f);
                        radius2 = MiddleLeft.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 270.0f, max);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        radius1 = MiddleTop.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 180.0f, min);
                        radius2 = MiddleRight.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 270.0f, max);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    // Three-sector shapes use the plain distance to two edges, less the largest
                    // label size, plus one edge-center radius for the sector that is open.
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight:
                        spindleAngle = SelectSpindleAngle(arrangeArgs.StartAngle, arrangeArgs.EndAngle, sectors);
                        radius1 = GetMax(
                            spindlePoint.Y - plotRect.Top - arrangeArgs.LargestDivisionHeight,
                            spindlePoint.X - plotRect.Left - arrangeArgs.LargestDivisionWidth);
                        radius2 = MiddleLeft.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, spindleAngle, 90.0f);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(arrangeArgs.StartAngle, arrangeArgs.EndAngle, sectors);
                        // Bottom is exclusive in System.Drawing, so 1 is subtracted to measure to
                        // the last pixel row inside.
                        radius1 = GetMax(
                            plotRect.Bottom - 1 - spindlePoint.Y - arrangeArgs.LargestDivisionHeight,
                            spindlePoint.X - plotRect.Left - arrangeArgs.LargestDivisionWidth);
                        radius2 = MiddleLeft.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 270.0f, spindleAngle);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(arrangeArgs.StartAngle, arrangeArgs.EndAngle, sectors);
                        radius1 = GetMax(
                            plotRect.Bottom - 1 - spindlePoint.Y - arrangeArgs.LargestDivisionHeight,
                            plotRect.Right - 1 - spindlePoint.X - arrangeArgs.LargestDivisionWidth);
                        radius2 = MiddleBottom.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, spindleAngle, 0.0f);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    case ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(arrangeArgs.StartAngle, arrangeArgs.EndAngle, sectors);
                        radius1 = GetMax(
                            plotRect.Bottom - 1 - spindlePoint.Y - arrangeArgs.LargestDivisionHeight,
                            spindlePoint.X - plotRect.Left - arrangeArgs.LargestDivisionWidth);
                        radius2 = MiddleBottom.GetRadiusAtEdgeCenter(arrangeArgs, spindlePoint, 180.0f, spindleAngle);
                        maxRadius = GetMax(radius1, radius2);
                        break;
                    // Full circle: the spindle stays centered, so the distances to the top and
                    // left edges, less the label sizes, bound the radius.
                    case ArcSectorFlags.All:
                        maxRadius = GetMax(spindlePoint.Y - plotRect.Top - arrangeArgs.LargestDivisionHeight,
                            spindlePoint.X - plotRect.Left - arrangeArgs.LargestDivisionWidth);
                        break;
                }
                return maxRadius;
            }

            #endregion

            #region private helpers

            /// <summary>
            /// For arcs covering three sectors, picks whichever endpoint reaches farther along the
            /// axis that matters. Left-open shapes compare |sin| and the other two compare |cos|.
            /// On a tie the end angle wins. Example: start 200 and end 100 give |sin| of 0.34 and
            /// 0.98, so 100 is chosen. Any other sector set returns 0.
            /// </summary>
            private static float SelectSpindleAngle(float startAngle, float endAngle, ArcSectorFlags sectors)
            {
                float spindleAngle;
                switch (sectors)
                {
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight:
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        if (Math.Abs(Math.Sin(MathInternal.ToRadians(startAngle))) > Math.Abs(Math.Sin(MathInternal.ToRadians(endAngle))))
                        {
                            spindleAngle = startAngle;
                        }
                        else
                        {
                            spindleAngle = endAngle;
                        }
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.BottomRight:
                    case ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        if (Math.Abs(Math.Cos(MathInternal.ToRadians(startAngle))) > Math.Abs(Math.Cos(MathInternal.ToRadians(endAngle))))
                        {
                            spindleAngle = startAngle;
                        }
                        else
                        {
                            spindleAngle = endAngle;
                        }
                        break;
                    default:
                        spindleAngle = 0.0f;
                        break;
                }
                return spindleAngle;
            }

            /// <summary>
            /// Moves a centered spindle toward the open side of a partial arc so the arc uses more
            /// of the rectangle. Two-sector shapes shift along both axes through two edge helpers,
            /// applied in sequence; three-sector shapes shift along one. For a full circle, no case
            /// matches and the point is returned unchanged.
            /// </summary>
            protected static PointF AdjustSpindlePointForArc(SpindleLayoutArgs layoutArgs, PointF spindlePoint)
            {
                float startAngle;
                float endAngle;
                float spindleAngle;
                ArcSectorFlags sectors = ClassifyArcSector(layoutArgs, out startAngle, out endAngle);
                switch (sectors)
                {
                    case ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight:
                        // -180 and 180 have the same cosine, so this gives the same shift as 180
                        // would.
                        spindlePoint = MiddleBottom.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, -180.0f, startAngle);
                        spindlePoint = MiddleRight.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, endAngle, 90.0f);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft:
                        spindlePoint = MiddleBottom.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, startAngle, 0.0f);
                        spindlePoint = MiddleLeft.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, endAngle, 90.0f);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.BottomRight:
                        spindlePoint = MiddleTop.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, startAngle, 0.0f);
                        spindlePoint = MiddleLeft.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, 270.0f, endAngle);
                        break;
                    case ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        spindlePoint = MiddleTop.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, 180.0f, startAngle);
                        spindlePoint = MiddleRight.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, 270.0f, endAngle);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight:
                        spindleAngle = SelectSpindleAngle(layoutArgs.StartAngle, layoutArgs.EndAngle, sectors);
                        spindlePoint = MiddleLeft.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, spindleAngle, 90.0f);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(layoutArgs.StartAngle, layoutArgs.EndAngle, sectors);
                        spindlePoint = MiddleLeft.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, 270.0f, spindleAngle);
                        break;
                    case ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(layoutArgs.StartAngle, layoutArgs.EndAngle, sectors);
                        spindlePoint = MiddleBottom.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, spindleAngle, 0.0f);
                        break;
                    case ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight:
                        spindleAngle = SelectSpindleAngle(layoutArgs.StartAngle, layoutArgs.EndAngle, sectors);
                        spindlePoint = MiddleBottom.AdjustSpindlePoint(layoutArgs.Bounds, spindlePoint, 180.0f, spindleAngle);
                        break;
                }
                return spindlePoint;
            }

            /// <summary>
            /// Maps the sweep onto the four quadrant sectors the arc passes through. For the
            /// two-sector shapes it also returns the endpoints ordered as the edge helpers expect:
            /// startAngle is the one bounding the first edge, endAngle the second. The order comes
            /// out differently for counterclockwise and clockwise sweeps, hence the swaps below.
            /// For three-sector shapes and All, both out angles stay 0 and callers read StartAngle
            /// and EndAngle directly.
            /// </summary>
            protected static ArcSectorFlags ClassifyArcSector(SpindleLayoutArgs layoutArgs, out float startAngle, out float endAngle)
            {
                float arcStart = layoutArgs.StartAngle;
                float arcEnd = layoutArgs.EndAngle;

                Quadrant startQuadrant = MathInternal.GetQuadrant(arcStart);
                Quadrant endQuadrant = MathInternal.GetQuadrant(arcEnd);

                // This starting value is never returned; every branch below reassigns sectors.
                ArcSectorFlags sectors = ArcSectorFlags.BottomRight;

                startAngle = 0.0f;
                endAngle = 0.0f;
                // A counterclockwise sweep from quadrant One to Three covers the two top sectors.
                // The same quadrant pair swept clockwise covers the bottom two instead, so each
                // direction needs its own table.
                if (!layoutArgs.IsClockWiseSweep)
                {
                    if (startQuadrant == Quadrant.One && endQuadrant == Quadrant.Three)
                    {
                        sectors = ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight;
                        startAngle = arcStart;
                        endAngle = arcEnd;
                    }
                    else if (startQuadrant == Quadrant.Three && endQuadrant == Quadrant.One)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.BottomRight;
                        startAngle = arcStart;
                        endAngle = arcEnd;
                    }
                    else if (startQuadrant == Quadrant.Four && endQuadrant == Quadrant.Two)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft;
                        endAngle = arcStart;
                        startAngle = arcEnd;
                    }
                    else if (startQuadrant == Quadrant.Two && endQuadrant == Quadrant.Four)
                    {
                        sectors = ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                        endAngle = arcStart;
                        startAngle = arcEnd;
                    }
                    else if (startQuadrant == Quadrant.Four && endQuadrant == Quadrant.Three)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight;
                    }
                    else if (startQuadrant == Quadrant.One && endQuadrant == Quadrant.Four)
                    {
                        sectors = ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                    }
                    else if (startQuadrant == Quadrant.Two && endQuadrant == Quadrant.One)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                    }
                    else if (startQuadrant == Quadrant.Three && endQuadrant == Quadrant.Two)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.BottomRight;
                    }
                    else
                    {
                        // Any quadrant pair not listed, including start and end in the same
                        // quadrant, is treated as covering all four sectors.
                        sectors = ArcSectorFlags.All;
                    }
                }
                else
                {
                    if (endQuadrant == Quadrant.One && startQuadrant == Quadrant.Three)
                    {
                        sectors = ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight;
                        startAngle = arcEnd;
                        endAngle = arcStart;
                    }
                    else if (endQuadrant == Quadrant.Three && startQuadrant == Quadrant.One)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.BottomRight;
                        startAngle = arcEnd;
                        endAngle = arcStart;
                    }
                    else if (endQuadrant == Quadrant.Four && startQuadrant == Quadrant.Two)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft;
                        endAngle = arcEnd;
                        startAngle = arcStart;
                    }
                    else if (endQuadrant == Quadrant.Two && startQuadrant == Quadrant.Four)
                    {
                        sectors = ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                        endAngle = arcEnd;
                        startAngle = arcStart;
                    }
                    else if (startQuadrant == Quadrant.Three && endQuadrant == Quadrant.Four)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight;
                    }
                    else if (startQuadrant == Quadrant.Four && endQuadrant == Quadrant.One)
                    {
                        sectors = ArcSectorFlags.TopLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                    }
                    else if (startQuadrant == Quadrant.One && endQuadrant == Quadrant.Two)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopRight | ArcSectorFlags.BottomRight;
                    }
                    else if (startQuadrant == Quadrant.Two && endQuadrant == Quadrant.Three)
                    {
                        sectors = ArcSectorFlags.BottomLeft | ArcSectorFlags.TopLeft | ArcSectorFlags.BottomRight;
                    }
                    else
                    {
                        // Same fallback as the counterclockwise branch: unlisted quadrant pairs
                        // count as a full sweep.
                        sectors = ArcSectorFlags.All;
                    }
                }

                return sectors;
            }

            #endregion

            #region protected methods

            /// <summary>
            /// Gets the radius given the start and the end angle.
            /// </summary>
            /// <param name="layoutArgs">The scale layout args.</param>
            /// <param name="edgeCenter">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The radius.</returns>
            protected override float GetRadiusAtEdgeCenter(
                SpindleLayoutArgs layoutArgs, 
                PointF edgeCenter, 
                float startAngle, 
                float endAngle)
            {
                // The center location never measures from an edge center, so it contributes no
                // radius of its own.
                return 0.0f;
            }

            /// <summary>
            /// Helps adjust the spindle point to remain within the circular area of the scale.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The spindle point.</returns>
            protected override PointF AdjustSpindlePoint(Rectangle plotRectangle, PointF spindlePoint, float startAngle, float endAngle)
            {
                // A centered spindle is shifted only through AdjustSpindlePointForArc, never
                // through this hook.
                return spindlePoint;
            }

            #endregion
        }

        /// <summary>
        /// Defines the middle top spindle point location.
        /// </summary>
        private class MiddleTopLocation: EdgeSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"MiddleTop"; }
            }

            /// <summary>
            /// Used to adjust the spindle point if labels end towards the center of the plot rectangle.
            /// </summary>
            /// <param name="radialAxis">The radialAxis.</param>
            /// <param name="plotRectangle">The plotRectangle.</param>
            /// <param name="oldScaleBounds">The oldScaleBounds.</param>
            /// <param name="newScaleBounds">The newScaleBounds.</param>
            /// <param name="rawSpindlePoint">The rawSpindlePoint.</param>
            /// <param name="originalShieldedSpindlePoint">The originalShieldedSpindlePoint.</param>
            /// <param name="shieldRadius">The shieldRadius.</param>
            /// <returns>The spindle point.</returns>
            public override PointF AdjustShield(
                Arc radialAxis, 
                Rectangle plotRectangle, 
                RectangleF oldScaleBounds, 
                RectangleF newScaleBounds, 
                PointF rawSpindlePoint, 
                PointF originalShieldedSpindlePoint, 
                ref float shieldRadius)
            {
                // The shield is only recomputed when the relevant edge of the scale bounds
                // actually moved. Otherwise both the point and the ref shieldRadius are left as
                // they were.
                if (oldScaleBounds.Bottom != newScaleBounds.Bottom)
                {
                    // Blends the new and old bottom edges so the spindle does not jump all the way
                    // to the new bounds in one pass.
                    float newBottom = newScaleBounds.Bottom * EdgeSpindleLocation.ComplementWeight + oldScaleBounds.Bottom * BlendWeight;

                    // The shield radius is a fixed fraction of the distance from the raw spindle
                    // to the blended edge. The result is negative if that edge lies above the raw
                    // spindle.
                    shieldRadius = (newBottom - rawSpindlePoint.Y) * ShieldRadiusFraction;
                    originalShieldedSpindlePoint = GetShieldedSpindlePoint(radialAxis, plotRectangle, rawSpindlePoint, shieldRadius);
                }

                return originalShieldedSpindlePoint;
            }

            /// <summary>
            /// Returns the spindle point for this quadrant when the the label shield is not used.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The spindle point for this quadrant when the the label shied is not used.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves the spindle down by half the label height, away from the top edge where
                // the labels sit.
                return new PointF(spindlePoint.X, spindlePoint.Y  + labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle position when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                // Uses the endpoint with the smaller |sin|. That endpoint bounds how far the
                // shield can lift the spindle without the arc end crossing the edge. On a tie the
                // second angle is used.
                float radialAngle = SelectLowerSineAngle(radialAxis.StartAngle, radialAxis.EndAngle);

                // Example: angles 30 and 150 both have |sin| 0.5, so with shieldRadius 40 the
                // spindle moves up 20.
                float offset = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(radialAngle))) * shieldRadius);

                return new PointF(rawSpindlePoint.X, rawSpindlePoint.Y - offset);
            }

            protected override float SelectLowerSineAngle(float angle1, float angle2)
            {
                if (Math.Abs(Math.Sin(MathInternal.ToRadians(angle1))) < Math.Abs(Math.Sin(MathInternal.ToRadians(angle2))))
                {
                    return angle1;
                }

                return angle2;
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // distanceToTop is the raw spindle's distance below the top edge. largestDepth is
                // how far the current spindle sits above that edge; it is negative when the
                // spindle is inside.
                float distanceToTop = rawSpindlePoint.Y - plotRectangle.Top;
                float largestDepth = plotRectangle.Top - spindlePoint.Y;
                // Example: top 0, raw Y 50, spindle Y -20. The depth is 20, which is less than 50,
                // so Y moves down by 30 to 10.
                if (largestDepth < distanceToTop)
                {
                    spindlePoint.Y += distanceToTop - largestDepth;
                }

                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle to the top edge, keeping its X.
                return new PointF(spindlePoint.X, (float)plotRectangle.Top);
            }

            /// <summary>
            /// Gets the radius for this scale from the spindle and label offsets.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <param name="edgeCenter">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The radius for this scale.</returns>
            protected override float GetRadiusAtEdgeCenter(
                SpindleLayoutArgs arrangeArgs, 
                PointF edgeCenter, 
                float startAngle, 
                float endAngle)
            {
                Rectangle plotRect = arrangeArgs.Bounds;
                float widestStartOffset = GetHorizontalLabelOffset(arrangeArgs, startAngle);
                float widestEndOffset = GetHorizontalLabelOffset(arrangeArgs, endAngle);

                // Candidate radii come from each edge: the bottom edge directly (Bottom is
                // exclusive, hence the 1), and the left and right edges through the arc endpoint
                // angles, after subtracting the widest label offset at that angle.
                float radiusForBottom = plotRect.Bottom - 1.0f - edgeCenter.Y - arrangeArgs.LargestDivisionHeight;
                float radiusForLeft = GetRadiusFromHorizontalDistance(startAngle, edgeCenter.X - plotRect.X - widestStartOffset);
                float radiusForRight = GetRadiusFromHorizontalDistance(endAngle, plotRect.Right - edgeCenter.X - widestEndOffset);

                // GetMax is applied across all three candidates.
                float radiusFromLayout = GetMax(GetMax(radiusForBottom, radiusForLeft), radiusForRight);
                return radiusFromLayout;
            }

            #endregion

            #region private helpers

            protected override PointF GetEdgeAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // Width / 2 is integer division, so an odd width puts the anchor half a pixel left
                // of the exact center. firstOffset pushes the anchor down from the top edge;
                // secondOffset is not used for this edge.
                return new PointF((float)(plotRectangle.X + plotRectangle.Width / 2), plotRectangle.Top + firstOffset);
            }

            /// <summary>
            /// For the top edge the start angle is the smaller one. The other edges order their
            /// angles the other way round.
            /// </summary>
            protected override void OrderAngles(float angle1, float angle2, out float startAngle, out float endAngle)
            {
                if (angle1 < angle2)
                {
                    endAngle = angle2;
                    startAngle = angle1;
                }
                else
                {
                    endAngle = angle1;
                    startAngle = angle2;
                }
            }


            /// <summary>
            /// Adjusts the spindle point.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The adjusted point.</returns>
            protected override PointF AdjustSpindlePoint(Rectangle plotRectangle, PointF spindlePoint, float startAngle, float endAngle)
            {
                // The sum of the endpoint cosines tells how lopsided the arc is horizontally. Its
                // negation shifts the spindle toward the side the arc does not reach.
                float cosineStartAngle = (float)Math.Cos(MathInternal.ToRadians(startAngle));
                float cosineEndAngle = (float)Math.Cos(MathInternal.ToRadians(endAngle));
                float offset = -(cosineEndAngle + cosineStartAngle);

                // The shift is offset * Width/4 (Width / 2 is integer). Example: endpoints 0 and
                // 90 on a 200-wide rectangle give offset -1, so X moves left by 50. Endpoints 0
                // and 180 cancel out and give no shift.
                return new PointF(spindlePoint.X + offset * 0.5f * (plotRectangle.Width / 2), spindlePoint.Y);
            }

            #endregion
        }

        /// <summary>
        /// Defines the middle left spindle point location.
        /// </summary>
        private class MiddleLeftLocation: EdgeSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"MiddleLeft"; }
            }

            /// <summary>
            /// Used to adjust the spindle point if labels end towards the center of the plot rectangle.
            /// </summary>
            /// <param name="radialAxis">The radialAxis.</param>
            /// <param name="plotRectangle">The plotRectangle.</param>
            /// <param name="oldScaleBounds">The oldScaleBounds.</param>
            /// <param name="newScaleBounds">The newScaleBounds.</param>
            /// <param name="rawSpindlePoint">The rawSpindlePoint.</param>
            /// <param name="originalShieldedSpindlePoint">The originalShieldedSpindlePoint.</param>
            /// <param name="shieldRadius">The shieldRadius.</param>
            /// <returns>The spindle point.</returns>
            public override PointF AdjustShield(
                Arc radialAxis, 
                Rectangle plotRectangle, 
                RectangleF oldScaleBounds, 
                RectangleF newScaleBounds, 
                PointF rawSpindlePoint, 
                PointF originalShieldedSpindlePoint, 
                ref float shieldRadius)
            {
                if (oldScaleBounds.Right != newScaleBounds.Right)
                {
                    // Same blend as the other edges, applied to the right side of the scale
                    // bounds.
                    float newRight = newScaleBounds.Right * EdgeSpindleLocation.ComplementWeight + oldScaleBounds.Right * BlendWeight;

                    // The shield extends to the right of the raw spindle here, so the radius is
                    // measured from raw X to the blended right edge.
                    shieldRadius = (newRight - rawSpindlePoint.X) * ShieldRadiusFraction;
                    originalShieldedSpindlePoint = GetShieldedSpindlePoint(radialAxis, plotRectangle, rawSpindlePoint, shieldRadius);
                }

                return originalShieldedSpindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when the label shield is not used.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves the spindle right by half the label width.
                return new PointF(spindlePoint.X + labelArea.Width / 2.0f, spindlePoint.Y);
            }

            /// <summary>
            /// Gets the spindle position when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                // The endpoint with the smaller |cos| limits the horizontal shift. On a tie the
                // second angle is used.
                float radialAngle = SelectLowerCosineAngle(radialAxis.StartAngle, radialAxis.EndAngle);

                float offset = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(radialAngle))) * shieldRadius);

                // Moves the spindle left, toward the left edge, by |cos| times the shield radius.
                return new PointF(rawSpindlePoint.X - offset, rawSpindlePoint.Y);
            }

            protected override float SelectLowerCosineAngle(float angle1, float angle2)
            {
                if (Math.Abs(Math.Cos(MathInternal.ToRadians(angle1))) < Math.Abs(Math.Cos(MathInternal.ToRadians(angle2))))
                {
                    return angle1;
                }

                return angle2;
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // Mirrors the top-edge rule horizontally. Example: left 0, raw X 50, spindle X -20
                // gives a shift right by 30, to 10.
                float distanceToLeft = rawSpindlePoint.X - plotRectangle.Left;
                float largestDepth = plotRectangle.Left - spindlePoint.X;
                if (largestDepth < distanceToLeft)
                {
                    spindlePoint.X += distanceToLeft - largestDepth;
                }

                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle to the left edge, keeping its Y.
                return new PointF((float)plotRectangle.Left, spindlePoint.Y);
            }

            /// <summary>
            /// Gets the radius for this scale from the spindle and label offsets.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The radius for this scale.</returns>
            protected override float GetRadiusAtEdgeCenter(
                SpindleLayoutArgs arrangeArgs, 
                PointF spindlePoint, 
                float startAngle, 
                float endAngle)
            {
                Rectangle plotRect = arrangeArgs.Bounds;
                float widestStartOffset = GetVerticalLabelOffset(arrangeArgs, startAngle);
                float widestEndOffset = GetVerticalLabelOffset(arrangeArgs, endAngle);

                // Right is exclusive, hence the 1. The top and bottom candidates depend on the
                // endpoint angles, each less the tallest label offset at that angle.
                float radiusForRight = plotRect.Right - 1.0f - spindlePoint.X - arrangeArgs.LargestDivisionWidth;
                float radiusForBottom = GetRadiusFromVerticalDistance(startAngle, plotRect.Bottom - spindlePoint.Y - widestStartOffset);
                float radiusForTop = GetRadiusFromVerticalDistance(endAngle, spindlePoint.Y - plotRect.Top - widestEndOffset);

                float radiusFromLayout = GetMax(GetMax(radiusForRight, radiusForBottom), radiusForTop);
                return radiusFromLayout;
            }

            #endregion

            #region private helpers

            protected override PointF GetEdgeAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // secondOffset pushes the anchor right from the left edge; firstOffset is not used
                // here. Height / 2 is integer division.
                return new PointF(plotRectangle.Left + secondOffset, (float)(plotRectangle.Y + plotRectangle.Height / 2));
            }

            /// <summary>
            /// For the left edge the start angle is the larger one, so startAngle receives the
            /// greater input.
            /// </summary>
            protected override void OrderAngles(float angle1, float angle2, out float startAngle, out float endAngle)
            {
                if (angle1 < angle2)
                {
                    endAngle = angle1;
                    startAngle = angle2;
                }
                else
                {
                    endAngle = angle2;
                    startAngle = angle1;
                }
            }

            /// <summary>
            /// Adjusts the spindle point.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The adjust spindle point.</returns>
            protected override PointF AdjustSpindlePoint(Rectangle plotRectangle, PointF spindlePoint, float startAngle, float endAngle)
            {
                // The sum of the endpoint sines tells how lopsided the arc is vertically. The
                // spindle moves by that sum times Height/4.
                float sineStartAngle = (float)Math.Sin(MathInternal.ToRadians(startAngle));
                float sineEndAngle = (float)Math.Sin(MathInternal.ToRadians(endAngle));
                float offset = sineEndAngle + sineStartAngle;

                // Example: endpoints 90 and 0 on a 100-high rectangle give a sum of 1, so Y moves
                // by 25.
                return new PointF(spindlePoint.X, spindlePoint.Y + offset * 0.5f * (plotRectangle.Height / 2));
            }

            #endregion
        }

        /// <summary>
        /// Defines the middle bottom spindle point location.
        /// </summary>
        private class MiddleBottomLocation: EdgeSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"MiddleBottom"; }
            }

            /// <summary>
            /// Used to adjust the spindle point if labels end towards the center of the plot rectangle.
            /// </summary>
            /// <param name="radialAxis">The radialAxis.</param>
            /// <param name="plotRectangle">The plotRectangle.</param>
            /// <param name="oldScaleBounds">The oldScaleBounds.</param>
            /// <param name="newScaleBounds">The newScaleBounds.</param>
            /// <param name="rawSpindlePoint">The rawSpindlePoint.</param>
            /// <param name="originalShieldedSpindlePoint">The originalShieldedSpindlePoint.</param>
            /// <param name="shieldRadius">The shieldRadius.</param>
            /// <returns>The spindle point.</returns>
            public override PointF AdjustShield(
                Arc radialAxis, 
                Rectangle plotRectangle, 
                RectangleF oldScaleBounds, 
                RectangleF newScaleBounds, 
                PointF rawSpindlePoint, 
                PointF originalShieldedSpindlePoint, 
                ref float shieldRadius)
            {
                if (oldScaleBounds.Top != newScaleBounds.Top)
                {
                    // Only the top edge of the scale bounds matters for a bottom-anchored spindle.
                    float newTop = newScaleBounds.Top * EdgeSpindleLocation.ComplementWeight + oldScaleBounds.Top * BlendWeight;

                    // The raw spindle lies below the blended top edge, so the distance is taken as
                    // raw Y minus top.
                    shieldRadius = (rawSpindlePoint.Y - newTop) * ShieldRadiusFraction;
                    originalShieldedSpindlePoint = GetShieldedSpindlePoint(radialAxis, plotRectangle, rawSpindlePoint, shieldRadius);
                }

                return originalShieldedSpindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when the label shield is not used.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves the spindle up by half the label height.
                return new PointF(spindlePoint.X, spindlePoint.Y - labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle position when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float radialAngle = SelectLowerSineAngle(radialAxis.StartAngle, radialAxis.EndAngle);

                float offset = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(radialAngle))) * shieldRadius);

                // Moves the spindle down toward the bottom edge, the opposite direction from the
                // top location.
                return new PointF(rawSpindlePoint.X, rawSpindlePoint.Y + offset);
            }

            protected override float SelectLowerSineAngle(float angle1, float angle2)
            {
                if (Math.Abs(Math.Sin(MathInternal.ToRadians(angle1))) < Math.Abs(Math.Sin(MathInternal.ToRadians(angle2))))
                {
                    return angle1;
                }

                return angle2;
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // distanceToBottom is the raw spindle's distance above the bottom edge.
                // largestDepth is how far the current spindle is below it.
                float distanceToBottom = plotRectangle.Bottom - rawSpindlePoint.Y;
                float largestDepth = spindlePoint.Y - plotRectangle.Bottom;
                if (largestDepth < distanceToBottom)
                {
                    // Example: bottom 100, raw Y 50, spindle Y 120. The depth is 20, so Y moves up
                    // by 30 to 90.
                    spindlePoint.Y -= distanceToBottom - largestDepth;
                }

                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle to the exclusive Bottom coordinate, keeping its X.
                return new PointF(spindlePoint.X, (float)plotRectangle.Bottom);
            }

            /// <summary>
            /// Gets the radius for this scale from the spindle and label offsets.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The radius for this scale.</returns>
            protected override float GetRadiusAtEdgeCenter(
                SpindleLayoutArgs arrangeArgs, 
                PointF spindlePoint, 
                float startAngle, 
                float endAngle)
            {
                Rectangle plotRect = arrangeArgs.Bounds;
                float widestStartOffset = GetHorizontalLabelOffset(arrangeArgs, startAngle);
                float widestEndOffset = GetHorizontalLabelOffset(arrangeArgs, endAngle);

                // The top candidate uses only the largest division height; left and right depend
                // on the endpoint angles.
                float radiusForTop = spindlePoint.Y - plotRect.Top - arrangeArgs.LargestDivisionHeight;
                float radiusForLeft = GetRadiusFromHorizontalDistance(startAngle, spindlePoint.X - plotRect.X - widestStartOffset);
                float radiusForRight = GetRadiusFromHorizontalDistance(endAngle, plotRect.Right - spindlePoint.X - widestEndOffset);

                float radiusFromLayout = GetMax(GetMax(radiusForTop, radiusForLeft), radiusForRight);
                return radiusFromLayout;
            }

            #endregion

            #region private helpers
 
            protected override PointF GetEdgeAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // Bottom is exclusive in System.Drawing. firstOffset moves the anchor up into the
                // rectangle.
                return new PointF((float)(plotRectangle.X + plotRectangle.Width / 2), plotRectangle.Bottom - firstOffset);
            }

            /// <summary>
            /// Same descending order as the left and right edges: startAngle receives the larger
            /// angle.
            /// </summary>
            protected override void OrderAngles(float angle1, float angle2, out float startAngle, out float endAngle)
            {
                if (angle1 < angle2)
                {
                    endAngle = angle1;
                    startAngle = angle2;
                }
                else
                {
                    endAngle = angle2;
                    startAngle = angle1;
                }
            }

            /// <summary>
            /// Adjusts the spindle point.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The adjusted point.</returns>
            protected override PointF AdjustSpindlePoint(Rectangle plotRectangle, PointF spindlePoint, float startAngle, float endAngle)
            {
                // Same horizontal shift rule as the top location: offset * Width/4, toward the
                // side the arc leaves open.
                float cosineStartAngle = (float)Math.Cos(MathInternal.ToRadians(startAngle));
                float cosineEndAngle = (float)Math.Cos(MathInternal.ToRadians(endAngle));
                float offset = -(cosineEndAngle + cosineStartAngle);

                return new PointF(spindlePoint.X + offset * 0.5f * (plotRectangle.Width / 2), spindlePoint.Y);
            }

            #endregion
        }

        /// <summary>
        /// Defines the middle right spindle point location.
        /// </summary>
        private class MiddleRightLocation: EdgeSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"MiddleRight"; }
            }

            /// <summary>
            /// Used to adjust the spindle point if labels end towards the center of the plot rectangle.
            /// </summary>
            /// <param name="radialAxis">The radialAxis.</param>
            /// <param name="plotRectangle">The plotRectangle.</param>
            /// <param name="oldScaleBounds">The oldScaleBounds.</param>
            /// <param name="newScaleBounds">The newScaleBounds.</param>
            /// <param name="rawSpindlePoint">The rawSpindlePoint.</param>
            /// <param name="originalShieldedSpindlePoint">The originalShieldedSpindlePoint.</param>
            /// <param name="shieldRadius">The shieldRadius.</param>
            /// <returns>The spindle point.</returns>
            public override PointF AdjustShield(
                Arc radialAxis, 
                Rectangle plotRectangle, 
                RectangleF oldScaleBounds, 
                RectangleF newScaleBounds, 
                PointF rawSpindlePoint, 
                PointF originalShieldedSpindlePoint, 
                ref float shieldRadius)
            {
                if (oldScaleBounds.Left != newScaleBounds.Left)
                {
                    // Only the left edge of the scale bounds matters for a right-anchored spindle.
                    float newLeft = newScaleBounds.Left * EdgeSpindleLocation.ComplementWeight + oldScaleBounds.Left * BlendWeight;

                    // The blended left edge lies left of the raw spindle, so the distance is raw X
                    // minus left.
                    shieldRadius = (rawSpindlePoint.X - newLeft) * ShieldRadiusFraction;
                    originalShieldedSpindlePoint = GetShieldedSpindlePoint(radialAxis, plotRectangle, rawSpindlePoint, shieldRadius);
                }

                return originalShieldedSpindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when the label shield is not used.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves the spindle left by half the label width.
                return new PointF(spindlePoint.X - labelArea.Width / 2.0f, spindlePoint.Y);
            }

            /// <summary>
            /// Gets the spindle position when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float radialAngle = SelectLowerCosineAngle(radialAxis.StartAngle, radialAxis.EndAngle);

                float offset = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(radialAngle))) * shieldRadius);

                // Moves the spindle right, toward the right edge.
                return new PointF(rawSpindlePoint.X + offset, rawSpindlePoint.Y);
            }

            protected override float SelectLowerCosineAngle(float angle1, float angle2)
            {
                if (Math.Abs(Math.Cos(MathInternal.ToRadians(angle1))) < Math.Abs(Math.Cos(MathInternal.ToRadians(angle2))))
                {
                    return angle1;
                }

                return angle2;
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // Mirror of the left-edge rule. Example: right 100, raw X 50, spindle X 120 gives
                // a shift left by 30, to 90.
                float distanceToRight = plotRectangle.Right - rawSpindlePoint.X;
                float largestDepth = spindlePoint.X - plotRectangle.Right;
                if (largestDepth < distanceToRight)
                {
                    spindlePoint.X -= distanceToRight - largestDepth;
                }

                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle to the exclusive Right coordinate, keeping its Y.
                return new PointF((float)plotRectangle.Right, spindlePoint.Y);
            }

            /// <summary>
            /// Gets the radius for this scale from the spindle and label offsets.
            /// </summary>
            /// <param name="arrangeArgs">The scale arrange args.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The radius for this scale.</returns>
            protected override float GetRadiusAtEdgeCenter(
                SpindleLayoutArgs arrangeArgs, 
                PointF spindlePoint, 
                float startAngle, 
                float endAngle)
            {
                Rectangle plotRect = arrangeArgs.Bounds;
                float widestStartOffset = GetVerticalLabelOffset(arrangeArgs, startAngle);
                float widestEndOffset = GetVerticalLabelOffset(arrangeArgs, endAngle);

                // Left is inclusive, so no 1 is subtracted here, unlike the right and bottom
                // cases.
                float radiusForLeft = spindlePoint.X - plotRect.Left - arrangeArgs.LargestDivisionWidth;
                float radiusForBottom = GetRadiusFromVerticalDistance(startAngle, plotRect.Bottom - spindlePoint.Y - widestStartOffset);
                float radiusForTop = GetRadiusFromVerticalDistance(endAngle, spindlePoint.Y - plotRect.Top - widestEndOffset);

                float radiusFromLayout = GetMax(GetMax(radiusForLeft, radiusForBottom), radiusForTop);
                return radiusFromLayout;
            }

            #endregion

            #region private helpers

            protected override PointF GetEdgeAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // secondOffset moves the anchor left from the exclusive Right edge.
                return new PointF(plotRectangle.Right - secondOffset, (float)(plotRectangle.Y + plotRectangle.Height / 2));
            }

            protected override void OrderAngles(float angle1, float angle2, out float startAngle, out float endAngle)
            {
                if (angle1 < angle2)
                {
                    endAngle = angle1;
                    startAngle = angle2;
                }
                else
                {
                    endAngle = angle2;
                    startAngle = angle1;
                }
            }

            /// <summary>
            /// Adjusts the spindle point.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="startAngle">The lower angle.</param>
            /// <param name="endAngle">The higher angle.</param>
            /// <returns>The adjust spindle point.</returns>
            protected override PointF AdjustSpindlePoint(Rectangle plotRectangle, PointF spindlePoint, float startAngle, float endAngle)
            {
                float sineStartAngle = (float)Math.Sin(MathInternal.ToRadians(startAngle));
                float sineEndAngle = (float)Math.Sin(MathInternal.ToRadians(endAngle));
                // Same vertical shift rule as the left location.
                float offset = sineEndAngle + sineStartAngle;

                return new PointF(spindlePoint.X, spindlePoint.Y + offset * 0.5f * (plotRectangle.Height / 2));
            }

            #endregion
        }

        /// <summary>
        /// Defines an upper right spindle point location.
        /// </summary>
        private class UpperRightLocation: CornerSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"UpperRight"; }
            }

            /// <summary>
            /// Gets the non-shielded spindle point.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The non-shielded spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves the unshielded spindle half the label area inward from the top-right
                // corner, that is left and down.
                return new PointF(spindlePoint.X - labelArea.Width / 2.0f, spindlePoint.Y + labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle exactly onto the corner when a size-independent scale sits
                // next to a label.
                return new PointF((float)plotRectangle.Right, (float)plotRectangle.Top);
            }

            #endregion 

            #region protected methods

            protected override PointF GetCornerAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // firstOffset is horizontal and secondOffset vertical, both measured inward from
                // the corner.
                return new PointF(plotRectangle.Right - firstOffset, plotRectangle.Top + secondOffset);
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // A corner is clipped on two sides. The top rule runs first, and the right rule
                // then receives its output.
                spindlePoint = MiddleTop.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                spindlePoint = MiddleRight.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point given the scale layout args and raw spindle point.
            /// </summary>
            /// <param name="radialAxis">The circular area.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="shieldRadius">The shield radius.</param>
            /// <returns>The shifted spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float startAngle;
                float endAngle;
                // A non-positive sweep keeps the given order. Otherwise the endpoints are swapped,
                // so that endAngle always feeds the vertical shift and startAngle the horizontal
                // one.
                if (radialAxis.SweepAngle <= 0.0f)
                {
                    startAngle = radialAxis.StartAngle;
                    endAngle = radialAxis.EndAngle;
                }
                else
                {
                    startAngle = radialAxis.EndAngle;
                    endAngle = radialAxis.StartAngle;
                }

                float offsetVertical = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(endAngle))) * shieldRadius);
                float offsetHorizontal = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(startAngle))) * shieldRadius);

                // Moves right and up, toward the corner, by the sine and cosine parts of the
                // shield radius.
                return new PointF(rawSpindlePoint.X + offsetHorizontal, rawSpindlePoint.Y - offsetVertical);
            }

            /// <summary>
            /// Gets the radius for the scale given a seed point.
            /// </summary>
            /// <param name="layoutArgs">The scale layout args.</param>
            /// <param name="spindlePoint">The seed point.</param>
            /// <returns>The radius.</returns>
            public override float GetRadiusFromSpindlePoint(SpindleLayoutArgs layoutArgs, PointF spindlePoint)
            {
                Rectangle plotRect = layoutArgs.Bounds;
                float maxRadius;
                float max;
                float min;

                // min and max hold the smaller and larger endpoint. The smaller one limits the
                // horizontal reach and the larger the vertical reach.
                if (layoutArgs.StartAngle < layoutArgs.EndAngle)
                {
                    min = layoutArgs.StartAngle;
                    max = layoutArgs.EndAngle;
                }
                else
                {
                    min = layoutArgs.EndAngle;
                    max = layoutArgs.StartAngle;
                }

                float widestStartOffset = GetHorizontalLabelOffset(layoutArgs, min);
                float widestEndOffset = GetVerticalLabelOffset(layoutArgs, max);

                // The horizontal room runs from the left edge to the spindle and the vertical room
                // from the spindle down to the bottom edge, each less the label offset at that
                // angle. The candidates are combined with GetMax.
                float radius1 = GetRadiusFromHorizontalDistance(min, spindlePoint.X - plotRect.Left - widestStartOffset);
                float radius2 = GetRadiusFromVerticalDistance(max, plotRect.Bottom - spindlePoint.Y - widestEndOffset);
                maxRadius = GetMax(radius1, radius2);

                return maxRadius;
            }

            #endregion
        }

        /// <summary>
        /// Defines a lower left spindle point location.
        /// </summary>
        private class LowerLeftLocation: CornerSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"LowerLeft"; }
            }

            /// <summary>
            /// Gets the non-shielded spindle point.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The non-shielded spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves inward from the bottom-left corner: right and up by half the label area.
                return new PointF(spindlePoint.X + labelArea.Width / 2.0f, spindlePoint.Y - labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle onto the bottom-left corner.
                return new PointF((float)plotRectangle.Left, (float)plotRectangle.Bottom);
            }

            #endregion
            #region protected methods
 
            protected override PointF GetCornerAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // Bottom is exclusive. secondOffset moves the anchor up and firstOffset moves it
                // right.
                return new PointF(plotRectangle.Left + firstOffset, plotRectangle.Bottom - secondOffset);
            }

            /// <summary>
            /// Ajusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // The bottom rule runs first, then the left rule on its result.
                spindlePoint = MiddleBottom.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                spindlePoint = MiddleLeft.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float startAngle;
                float endAngle;
                // Swap condition is the reverse of the upper-right case: a non-negative sweep
                // keeps the given order here.
                if (radialAxis.SweepAngle >= 0.0f)
                {
                    startAngle = radialAxis.StartAngle;
                    endAngle = radialAxis.EndAngle;
                }
                else
                {
                    startAngle = radialAxis.EndAngle;
                    endAngle = radialAxis.StartAngle;
                }

                float offsetHorizontal = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(endAngle))) * shieldRadius);
                float offsetVertical = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(startAngle))) * shieldRadius);

                // Moves left and down, toward the bottom-left corner.
                return new PointF(rawSpindlePoint.X - offsetHorizontal, rawSpindlePoint.Y + offsetVertical);
            }

            /// <summary>
            /// Gets the radius for the scale given a center point.
            /// </summary>
            /// <param name="layoutArgs">The scale layout args.</param>
            /// <param name="spindlePoint">The center point.</param>
            /// <returns>The radius.</returns>
            public override float GetRadiusFromSpindlePoint(SpindleLayoutArgs layoutArgs, PointF spindlePoint)
            {
                Rectangle plotRect = layoutArgs.Bounds;
                float maxRadius;
                float max;
                float min;

                if (layoutArgs.StartAngle < layoutArgs.EndAngle)
                {
                    min = layoutArgs.StartAngle;
                    max = layoutArgs.EndAngle;
                }
                else
                {
                    min = layoutArgs.EndAngle;
                    max = layoutArgs.StartAngle;
                }

                float widestStartOffset = GetHorizontalLabelOffset(layoutArgs, min);
                float widestEndOffset = GetVerticalLabelOffset(layoutArgs, max);

                // The room is measured to the right and upward, the opposite edges from the
                // corner.
                float radius1 = GetRadiusFromHorizontalDistance(min, plotRect.Right - spindlePoint.X - widestStartOffset);
                float radius2 = GetRadiusFromVerticalDistance(max, spindlePoint.Y - plotRect.Top - widestEndOffset);
                maxRadius = GetMax(radius1, radius2);

                return maxRadius;
            }

            #endregion
        }

        /// <summary>
        /// Defines an upper left spindle point location.
        /// </summary>
        private class UpperLeftLocation: CornerSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"UpperLeft"; }
            }

            /// <summary>
            /// Gets the non-shielded spindle point.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The non-shielded spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves inward from the top-left corner: right and down by half the label area.
                return new PointF(spindlePoint.X + labelArea.Width / 2.0f, spindlePoint.Y + labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle onto the top-left corner.
                return new PointF((float)plotRectangle.Left, (float)plotRectangle.Top);
            }

            #endregion 

            #region protected methods

            protected override PointF GetCornerAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                return new PointF(plotRectangle.Left + firstOffset, plotRectangle.Top + secondOffset);
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // The top rule runs first, then the left rule on its result.
                spindlePoint = MiddleTop.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                spindlePoint = MiddleLeft.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point given the scale layout args and raw spindle point.
            /// </summary>
            /// <param name="radialAxis">The circular area.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="shieldRadius">The shield radius.</param>
            /// <returns>The shifted spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float startAngle;
                float endAngle;
                if (radialAxis.SweepAngle >= 0.0f)
                {
                    startAngle = radialAxis.StartAngle;
                    endAngle = radialAxis.EndAngle;
                }
                else
                {
                    startAngle = radialAxis.EndAngle;
                    endAngle = radialAxis.StartAngle;
                }

                float offsetVertical = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(endAngle))) * shieldRadius);
                float offsetHorizontal = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(startAngle))) * shieldRadius);

                // Moves left and up, toward the top-left corner.
                return new PointF(rawSpindlePoint.X - offsetHorizontal, rawSpindlePoint.Y - offsetVertical);
            }

            /// <summary>
            /// Gets the radius for the scale given a seed point.
            /// </summary>
            /// <param name="layoutArgs">The scale layout args.</param>
            /// <param name="spindlePoint">The seed point.</param>
            /// <returns>Gets the radius.</returns>
            public override float GetRadiusFromSpindlePoint(SpindleLayoutArgs layoutArgs, PointF spindlePoint)
            {
                Rectangle plotRect = layoutArgs.Bounds;
                float maxRadius;
                float max;
                float min;

                // The comparison is reversed here, so min receives the larger endpoint and max the
                // smaller one.
                if (layoutArgs.StartAngle > layoutArgs.EndAngle)
                {
                    min = layoutArgs.StartAngle;
                    max = layoutArgs.EndAngle;
                }
                else
                {
                    min = layoutArgs.EndAngle;
                    max = layoutArgs.StartAngle;
                }

                float widestStartOffset = GetHorizontalLabelOffset(layoutArgs, min);
                float widestEndOffset = GetVerticalLabelOffset(layoutArgs, max);

                // Room is measured to the right and bottom edges, each less the label offset at
                // that angle.
                float radius1 = GetRadiusFromHorizontalDistance(min, plotRect.Right - spindlePoint.X - widestStartOffset);
                float radius2 = GetRadiusFromVerticalDistance(max, plotRect.Bottom - spindlePoint.Y - widestEndOffset);
                maxRadius = GetMax(radius1, radius2);

                return maxRadius;
            }

            #endregion
        }

        /// <summary>
        /// Defines a lower right spindle point location.
        /// </summary>
        private class LowerRightLocation: CornerSpindleLocation
        {
            #region public methods

            /// <summary>
            /// Gets the name of the enumerated object.
            /// </summary>
            public override string Name
            {
                get { return @"LowerRight"; }
            }

            /// <summary>
            /// Gets the non-shielded spindle point.
            /// </summary>
            /// <param name="spindlePoint">The raw spindle point.</param>
            /// <param name="labelArea">The label area.</param>
            /// <returns>The non-shielded spindle point.</returns>
            public override PointF GetNonShieldedSpindlePoint(PointF spindlePoint, RectangleF labelArea)
            {
                // Moves inward from the bottom-right corner: left and up by half the label area.
                return new PointF(spindlePoint.X - labelArea.Width / 2.0f, spindlePoint.Y - labelArea.Height / 2.0f);
            }

            /// <summary>
            /// Gets the spindle point when a width or height independent scale is located next to a label.
            /// </summary>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetFlushedSpindlePoint(PointF spindlePoint, Rectangle plotRectangle)
            {
                // Snaps the spindle onto the bottom-right corner.
                return new PointF((float)plotRectangle.Right, (float)plotRectangle.Bottom);
            }

            #endregion 

            #region protected methods

            protected override PointF GetCornerAnchorPoint(Rectangle plotRectangle, float firstOffset, float secondOffset)
            {
                // Both offsets are measured inward from the exclusive Right and Bottom edges.
                return new PointF(plotRectangle.Right - firstOffset, plotRectangle.Bottom - secondOffset);
            }

            /// <summary>
            /// Adjusts the spindle point if the labels being clipped.
            /// </summary>
            /// <param name="plotRectangle">The plot rectangle.</param>
            /// <param name="rawSpindlePoint">The raw spindle point.</param>
            /// <param name="spindlePoint">The spindle point.</param>
            /// <returns>The adjusted spindle point.</returns>
            public override PointF AdjustSpindlePointForClippedLabels(Rectangle plotRectangle, PointF rawSpindlePoint, PointF spindlePoint)
            {
                // The bottom rule runs first, then the right rule on its result.
                spindlePoint = MiddleBottom.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                spindlePoint = MiddleRight.AdjustSpindlePointForClippedLabels(plotRectangle, rawSpindlePoint, spindlePoint);
                return spindlePoint;
            }

            /// <summary>
            /// Gets the spindle point when the label shield is used.
            /// </summary>
            /// <param name="radialAxis">The Circular area.</param>
            /// <param name="plotRectangle">The plot rectangle of the plot.</param>
            /// <param name="rawSpindlePoint">The spindle point when the label shield not used.</param>
            /// <param name="shieldRadius">The radius of the label shield.</param>
            /// <returns>The spindle point.</returns>
            public override PointF GetShieldedSpindlePoint(Arc radialAxis, Rectangle plotRectangle, PointF rawSpindlePoint, float shieldRadius)
            {
                float startAngle;
                float endAngle;
                // Same swap rule as the upper-right case: a non-positive sweep keeps the given
                // order.
                if (radialAxis.SweepAngle <= 0.0f)
                {
                    startAngle = radialAxis.StartAngle;
                    endAngle = radialAxis.EndAngle;
                }
                else
                {
                    startAngle = radialAxis.EndAngle;
                    endAngle = radialAxis.StartAngle;
                }

                float offsetHorizontal = (float)(Math.Abs(Math.Cos(MathInternal.ToRadians(endAngle))) * shieldRadius);
                float offsetVertical = (float)(Math.Abs(Math.Sin(MathInternal.ToRadians(startAngle))) * shieldRadius);

                // Moves right and down, toward the bottom-right corner.
                return new PointF(rawSpindlePoint.X + offsetHorizontal, rawSpindlePoint.Y + offsetVertical);
            }

            /// <summary>
            /// Gets the radius for the scale given a seed point.
            /// </summary>
            /// <param name="layoutArgs">The scale layout args.</param>
            /// <param name="spindlePoint">The seed point.</param>
            /// <returns>The radius.</returns>
            public override float GetRadiusFromSpindlePoint(SpindleLayoutArgs layoutArgs, PointF spindlePoint)
            {
                Rectangle plotRect = layoutArgs.Bounds;
                float maxRadius;
                float max;
                float min;

                // As in the upper-left case, min receives the larger endpoint.
                if (layoutArgs.StartAngle > layoutArgs.EndAngle)
                {
                    min = layoutArgs.StartAngle;
                    max = layoutArgs.EndAngle;
                }
                else
                {
                    min = layoutArgs.EndAngle;
                    max = layoutArgs.StartAngle;
                }

                float widestStartOffset = GetHorizontalLabelOffset(layoutArgs, min);
                float widestEndOffset = GetVerticalLabelOffset(layoutArgs, max);

                // Room is measured to the left and top edges, the ones away from this corner.
                float radius1 = GetRadiusFromHorizontalDistance(min, spindlePoint.X - plotRect.X - widestStartOffset);
                float radius2 = GetRadiusFromVerticalDistance(max, spindlePoint.Y - plotRect.Top - widestEndOffset);
                maxRadius = GetMax(radius1, radius2);

                return maxRadius;
            }

            #endregion
        }

        #endregion
    }
}
