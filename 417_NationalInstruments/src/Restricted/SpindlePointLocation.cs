/*
 * Chooses where a circular scale's spindle point sits inside a bounding rectangle, and how large a
 * radius fits around it, with one strategy object per placement: four corners, four edge centers
 * and the middle. Each strategy turns SpindleLayoutArgs (bounds, label size, tick length, start
 * and end angles) into a spindle point. It then turns that point into a radius by subtracting
 * label and tick space along the arc's end angles, falling back to 1 when no space remains. Other
 * methods pin the point to an edge or corner, shift it inward by half a spindle rectangle, or push
 * it outward for a shield, and may re-size the shield radius from a weighted pair of scale bounds.
 * The middle strategy classifies the arc into quadrant segments and borrows the edge-center
 * strategies' protected methods, and the corner strategies chain two edge-center clip adjustments.
 */
namespace NationalInstruments.Restricted {
    /// <summary>
    /// Enum-like base whose values are the nine placement singletons below.
    /// EditorBrowsableState.Never hides it from editor completion lists. The InheritanceDemand
    /// makes the runtime require the strong name given by the public key from any assembly that
    /// derives from this class. Serializable marks the type for binary serialization.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400" +
        "005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606" +
        "a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe82" +
        "97768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee9551" +
        "4eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public abstract class SpindlePointLocation : NationalInstruments.EnumObject {
        
        /// <summary>
        /// The nine instances are created by static field initializers in textual order during type
        /// initialization, so every one exists before any static property returns. MiddleImpl and
        /// the corner classes reach the edge-center instances through these properties while they
        /// run, not while they are being constructed, so the order of these fields does not matter.
        /// </summary>
        private static readonly NationalInstruments.Restricted.SpindlePointLocation LowerLeftSpindle = new NationalInstruments.Restricted.SpindlePointLocation.LowerLeftImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation LowerRightSpindle = new NationalInstruments.Restricted.SpindlePointLocation.LowerRightImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation UpperRightSpindle = new NationalInstruments.Restricted.SpindlePointLocation.UpperRightImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation UpperLeftSpindle = new NationalInstruments.Restricted.SpindlePointLocation.UpperLeftImpl();
        
        /// <summary>
        /// The four edge-center instances, MiddleTop, MiddleBottom, MiddleLeft and MiddleRight,
        /// also serve as helpers. MiddleImpl calls their protected AdjustSpindlePoint and
        /// GetRadiusAtEdgeCenter, and the corner classes call their
        /// AdjustSpindlePointForClippedLabels. A change to their formulas therefore also moves the
        /// Middle and corner layouts.
        /// </summary>
        private static readonly NationalInstruments.Restricted.SpindlePointLocation MiddleTopSpindle = new NationalInstruments.Restricted.SpindlePointLocation.MiddleTopImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation MiddleBottomSpindle = new NationalInstruments.Restricted.SpindlePointLocation.MiddleBottomImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation MiddleLeftSpindle = new NationalInstruments.Restricted.SpindlePointLocation.MiddleLeftImpl();
        
        private static readonly NationalInstruments.Restricted.SpindlePointLocation MiddleRightSpindle = new NationalInstruments.Restricted.SpindlePointLocation.MiddleRightImpl();
        
        /// <summary>
        /// The Middle instance starts at the bounds center and, for partial arcs, delegates its
        /// geometry to the edge-center instances.
        /// </summary>
        private static readonly NationalInstruments.Restricted.SpindlePointLocation MiddleSpindle = new NationalInstruments.Restricted.SpindlePointLocation.MiddleImpl();
        
        /// <summary>
        /// Returns the largest radius that keeps labels and ticks inside args.Bounds for a spindle
        /// at the given point. Every implementation here ends in CalculateRadius, so a layout with
        /// no room yields 1 rather than zero or a negative value.
        /// </summary>
        public abstract float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint);
        
        /// <summary>
        /// Computes the initial spindle point from the bounds and the label size. Edge and corner
        /// placements are inset by half a label dimension so that labels fit between the point and
        /// the edge.
        /// </summary>
        public abstract System.Drawing.PointF GetSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args);
        
        /// <summary>
        /// Moves a spindle point toward the interior by half the width and/or height of
        /// spindleRect. Each placement moves along its own axes, and Middle returns the point
        /// unchanged.
        /// </summary>
        public abstract System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect);
        
        /// <summary>
        /// Pins a spindle point onto the edge line or the corner of bounds. An edge placement keeps
        /// the coordinate that runs along its edge, a corner placement returns the corner itself,
        /// and Middle leaves the point unchanged.
        /// </summary>
        public abstract System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds);
        
        /// <summary>
        /// Pushes the spindle point outward past the edge by the sine or cosine projection of
        /// shieldRadius along one of the arc's end angles. The method is used with the flushed
        /// point so that the offset is measured from the bounds edge.
        /// </summary>
        public abstract System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius);
        
        /// <summary>
        /// Compares how far the shield spindle sticks out past the edge with how far the base
        /// spindle sits inside it, and pulls the shield spindle back when it sticks out less. The
        /// result returned is a copy of shieldSpindle, adjusted as needed.
        /// </summary>
        public abstract System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle);
        
        /// <summary>
        /// The fraction of the available distance that AdjustShield turns into a shield radius.
        /// SpindleBase returns 0.67 and Middle returns 0.5.
        /// </summary>
        public abstract float ShieldRadiusFraction {
            get;
        }
        
        /// <summary>
        /// May replace shieldRadius through the ref parameter and return a new spindle point. When
        /// it makes no change, it returns spindlePoint as passed and leaves shieldRadius untouched,
        /// so callers must set shieldRadius beforehand.
        /// </summary>
        public abstract System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius);
        
        /// <summary>
        /// Shifts a spindle point along one axis by an amount derived from two side angles. Because
        /// the nested classes sit inside SpindlePointLocation, MiddleImpl can call this protected
        /// member on other instances, such as MiddleBottom.
        /// </summary>
        protected abstract System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle);
        
        /// <summary>
        /// Computes an edge-center radius for explicit side angles. MiddleImpl calls it on
        /// edge-center instances with fixed boundary angles such as 0, 90, 180 or 270 in place of
        /// the arc's own angles.
        /// </summary>
        protected abstract float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle);
        
        /// <summary>
        /// Sealed so that every instance, whatever nested class implements it, reports the abstract
        /// base type as its underlying type.
        /// </summary>
        public sealed override System.Type UnderlyingType {
            get {
                return typeof(NationalInstruments.Restricted.SpindlePointLocation);
            }
        }

        /// <summary>
        /// Each static property returns the matching singleton created during type initialization,
        /// so repeated reads give the same reference and callers can compare placements by
        /// reference.
        /// </summary>
        public static NationalInstruments.Restricted.SpindlePointLocation LowerLeft {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.LowerLeftSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation LowerRight {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.LowerRightSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation UpperRight {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.UpperRightSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation UpperLeft {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.UpperLeftSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation MiddleTop {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.MiddleTopSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation MiddleLeft {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.MiddleLeftSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation MiddleRight {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.MiddleRightSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation MiddleBottom {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.MiddleBottomSpindle;
            }
        }

        public static NationalInstruments.Restricted.SpindlePointLocation Middle {
            get {
                return NationalInstruments.Restricted.SpindlePointLocation.MiddleSpindle;
            }
        }

        /// <summary>
        /// A protected constructor keeps creation inside derived types. The nested implementations
        /// are its users here.
        /// </summary>
        protected SpindlePointLocation() {
        }

        /// <summary>
        /// Shared helpers for all placements. The radius helpers turn edge distances into radius
        /// proposals, and the label helpers project a label's extent at a given angle onto one
        /// axis.
        /// </summary>
        private abstract class SpindleBase : NationalInstruments.Restricted.SpindlePointLocation {
            
            /// <summary>
            /// Combines two radius limits by taking the smaller. If either limit is zero or
            /// negative, it returns 1 in place of the minimum. For example, (30, 50) gives 30 while
            /// (-5, 50) gives 1. When calls are nested, the inner result is at least 1, so the
            /// outer call falls back to 1 only when its other argument is not positive.
            /// </summary>
            protected static float CalculateRadius(float verticalDistance, float horizontalDistance) {
                if (((verticalDistance <= 0) 
                            || (horizontalDistance <= 0))) {
                    return 1F;
                }
                return System.Math.Min(verticalDistance, horizontalDistance);
            }
            
            /// <summary>
            /// Vertical space a label needs at the given angle. The label's hypotenuse from
            /// GetLabelHypotenuse plus PaddedTickLength is projected with |sin| and rounded. For
            /// example, a hypotenuse plus tick of 40 at 30 degrees gives 20, and with LabelHeight
            /// 10 this exceeds 5, so the result is 25. At 0 degrees the projection is 0, so the
            /// whole LabelHeight of 10 is used.
            /// </summary>
            protected static float GetHeightFromDegrees(NationalInstruments.Restricted.SpindleLayoutArgs args, float degrees) {
                double height = MathInternal.GetLabelHypotenuse(new System.Drawing.SizeF(args.LabelWidth, args.LabelHeight), degrees) + args.PaddedTickLength;
                float returnHeight = ((float)(MathInternal.Round(System.Math.Abs(height*System.Math.Sin(MathInternal.ToRadians(degrees)))))); 
                // A projection larger than half the label height gets a half-height added, to
                // cover the part of the label beyond its anchor. A smaller projection is replaced
                // by the full label height, which acts as the minimum.
                if (returnHeight > args.LabelHeight / 2F)
                    returnHeight += args.LabelHeight / 2F;
                else
                    returnHeight = args.LabelHeight;
                return returnHeight;
            }
            
            /// <summary>
            /// Horizontal counterpart of GetHeightFromDegrees, using |cos|. For example, a
            /// hypotenuse plus tick of 40 at 60 degrees projects to 20. With LabelWidth 30 this
            /// exceeds 15, so the result is 35.
            /// </summary>
            protected static float GetWidthFromDegrees(NationalInstruments.Restricted.SpindleLayoutArgs args, float degrees) {
                double width = MathInternal.GetLabelHypotenuse(new System.Drawing.SizeF(args.LabelWidth, args.LabelHeight), degrees) + args.PaddedTickLength;
                float returnWidth = ((float)(MathInternal.Round(System.Math.Abs(width*System.Math.Cos(MathInternal.ToRadians(degrees)))))); 
                // When the projection does not exceed half the label width, the result is the full
                // label width plus the tick's own horizontal projection. The height version adds
                // no tick term in the matching branch.
                if (returnWidth > args.LabelWidth / 2F)
                    returnWidth += args.LabelWidth / 2F;
                else
                {
                    // The padded tick length is projected separately so that a nearly vertical
                    // angle still reserves the tick's small horizontal extent. At 90 degrees this
                    // rounds to 0, and the result is just LabelWidth.
                    float tickLength = ((float)(MathInternal.Round(System.Math.Abs(args.PaddedTickLength*System.Math.Cos(MathInternal.ToRadians(degrees))))));
                    returnWidth = args.LabelWidth + tickLength;
                }
				
                
                return returnWidth;
            }
            
            /// <summary>
            /// Turns a horizontal clearance into the radius whose horizontal projection at the
            /// angle equals it. For example, a clearance of 50 at 60 degrees gives 50 / 0.5 = 100.
            /// As the cosine nears zero the quotient grows without bound, so near-vertical angles
            /// make this limit very large and the other limits decide. A clearance that is not
            /// positive gives 1.
            /// </summary>
            protected static float GetProposedRadiusWidth(float angle, float horizontalDistance) {
                float proposedRadiusWidth;
                if (horizontalDistance <= 0)
                {
                    proposedRadiusWidth = 1F;
                }
                else {
                    proposedRadiusWidth = ((float)(System.Math.Abs(horizontalDistance/System.Math.Cos(MathInternal.ToRadians(angle)))));
                }
                return proposedRadiusWidth;
            }
            
            /// <summary>
            /// Vertical counterpart of GetProposedRadiusWidth, dividing by |sin|. A clearance of 40
            /// at 30 degrees gives 80. Angles near 0 or 180 give very large proposals, and a
            /// clearance that is not positive gives 1.
            /// </summary>
            protected static float GetProposedRadiusHeight(float angle, float verticalDistance) {
                float proposedRadiusHeight;
                if (verticalDistance <= 0)
                {
                    proposedRadiusHeight = 1F;
                }
                else {
                    proposedRadiusHeight = ((float)(System.Math.Abs(verticalDistance/System.Math.Sin(MathInternal.ToRadians(angle)))));
                }
                return proposedRadiusHeight;
            }
            
            /// <summary>
            /// Default shield fraction used by every edge-center and corner placement. For an edge,
            /// AdjustShield multiplies the distance from the flushed point to the weighted scale
            /// edge by this value.
            /// </summary>
            public override float ShieldRadiusFraction {
                get {
                    return 0.67F;
                }
            }
            
            /// <summary>
            /// Default that changes nothing. Middle and the four corners inherit it, so for them
            /// shieldRadius keeps its incoming value and the given spindle point is returned.
            /// </summary>
            public override System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius) {
                return spindlePoint;
            }
        }
        
        /// <summary>
        /// Middle placement. It starts at the bounds center and, depending on which quadrants the
        /// arc covers, shifts the point and sizes the radius by reusing edge-center geometry with
        /// boundary angles.
        /// </summary>
        private class MiddleImpl : NationalInstruments.Restricted.SpindlePointLocation.SpindleBase {
            
            public override string Name {
                get {
                    return "Middle";
                }
            }
            
            /// <summary>
            /// A centered spindle needs no inward shift, so the point is returned as it is.
            /// </summary>
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return spindlePoint;
            }
            
            /// <summary>
            /// A centered spindle is not pushed outward for a shield.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                return spindlePoint;
            }
            
            /// <summary>
            /// Middle takes the shield spindle as it is, with no clip correction.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                return shieldSpindle;
            }
            
            /// <summary>
            /// The center uses integer division on the int rectangle. For example, X=10 and
            /// Width=101 give 10 + 50 = 60. The Point converts implicitly to PointF, and
            /// AdjustCenterOrigin then shifts it away from the quadrants that the arc leaves empty.
            /// </summary>
            public override System.Drawing.PointF GetSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args) {
                System.Drawing.Rectangle bounds = args.Bounds;
                System.Drawing.PointF spindlePoint = new System.Drawing.Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                System.Drawing.PointF spindlePoint1 = AdjustCenterOrigin(args, spindlePoint);
                return spindlePoint1;
            }
            
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return spindlePoint;
            }
            
            /// <summary>
            /// Sizes the radius according to the quadrant classification. A full circle uses the
            /// clearance to the top and left edges. A two-quadrant arc takes the smaller of two
            /// edge-center radii, each computed between a boundary angle and one of the arc's
            /// angles. A three-quadrant arc combines a plain clearance term with one edge-center
            /// radius at the angle chosen by GetShortestEdgeSegment. GetQuadrantSegments only
            /// returns the nine values handled below, so the initial 0 is never the result.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float radius = 0F;
                float negativeSideAngle, positiveSideAngle;
                float angle;
                // The first out value is what GetQuadrantSegments calls horizontalAngle, and the
                // second is verticalAngle. They are 0 unless the arc covers exactly two quadrants,
                // which are the only cases below that read them.
                NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment quadrants = GetQuadrantSegments(args, out negativeSideAngle, out positiveSideAngle);
                switch (quadrants) {
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.All:
                        // Full circle: only the top and left clearances are measured, each less
                        // the largest division label size. For example, bounds at (0,0), a spindle
                        // at (100,80) and a division size of 20×12 give min(80-12, 100-20) = 68.
                        radius = CalculateRadius(spindlePoint.Y - bounds.Top - args.LargestDivisionHeight, 
                        spindlePoint.X - bounds.Left - args.LargestDivisionWidth);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left:
                        // Top and Left: the radius is limited through MiddleBottom between 180
                        // degrees and the horizontal angle, and through MiddleRight between the
                        // vertical angle and 90 degrees. The smaller of the two proposals wins.
                        float proposedMiddleBottomRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.GetRadiusAtEdgeCenter(args, spindlePoint, 180F, negativeSideAngle);
                        float proposedMiddleRightRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleRight.GetRadiusAtEdgeCenter(args, spindlePoint, positiveSideAngle, 90F);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleRightRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top:
                        // Right and Top: MiddleBottom is used between the horizontal angle and 0
                        // degrees, and MiddleLeft between the vertical angle and 90 degrees.
                        proposedMiddleBottomRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.GetRadiusAtEdgeCenter(args, spindlePoint, negativeSideAngle, 0F);
                        float proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.GetRadiusAtEdgeCenter(args, spindlePoint, positiveSideAngle, 90F);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleLeftRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        // Right and Bottom: MiddleTop is used between the horizontal angle and 0
                        // degrees, and MiddleLeft between 270 degrees and the vertical angle.
                        float proposedMiddleTopRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleTop.GetRadiusAtEdgeCenter(args, spindlePoint, negativeSideAngle, 0F);
                        proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.GetRadiusAtEdgeCenter(args, spindlePoint, 270F, positiveSideAngle);
                        radius = CalculateRadius(proposedMiddleTopRadius, proposedMiddleLeftRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        // Left and Bottom: MiddleTop is used between 180 degrees and the
                        // horizontal angle, and MiddleRight between 270 degrees and the vertical
                        // angle.
                        proposedMiddleTopRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleTop.GetRadiusAtEdgeCenter(args, spindlePoint, 180F, negativeSideAngle);
                        proposedMiddleRightRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleRight.GetRadiusAtEdgeCenter(args, spindlePoint, 270F, positiveSideAngle);
                        radius = CalculateRadius(proposedMiddleTopRadius, proposedMiddleRightRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left:
                        // Right, Top and Left: the clearance term measures the top and left edges,
                        // as in the full-circle case. The edge term asks MiddleLeft between the
                        // chosen end angle and 90 degrees.
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        proposedMiddleBottomRadius = CalculateRadius(spindlePoint.Y - bounds.Top - args.LargestDivisionHeight, 
                            spindlePoint.X - bounds.Left - args.LargestDivisionWidth);
                        proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.GetRadiusAtEdgeCenter(args, spindlePoint, angle, 90F);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleLeftRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        // Right, Left and Bottom: Bounds.Bottom is exclusive (Y + Height), so
                        // Bottom - 1 is the last row inside the rectangle. The clearance term uses
                        // that row and the left edge. The edge term asks MiddleLeft between 270
                        // degrees and the chosen angle.
                        proposedMiddleBottomRadius = CalculateRadius(bounds.Bottom - 1 - spindlePoint.Y - args.LargestDivisionHeight, 
                            spindlePoint.X - bounds.Left - args.LargestDivisionWidth);
                        proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.GetRadiusAtEdgeCenter(args, spindlePoint, 270F, angle);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleLeftRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        // Right, Top and Bottom: the clearance term measures to the last inside
                        // row and column, and the edge term asks MiddleBottom between the chosen
                        // angle and 0 degrees. The local names here do not match the instances
                        // they come from.
                        proposedMiddleBottomRadius = CalculateRadius(bounds.Bottom - 1 - spindlePoint.Y - args.LargestDivisionHeight, 
                            bounds.Right - 1 - spindlePoint.X - args.LargestDivisionWidth);
                        proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.GetRadiusAtEdgeCenter(args, spindlePoint, angle, 0F);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleLeftRadius);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        // Top, Left and Bottom: the clearance term measures to the last inside row
                        // and to the left edge. The edge term asks MiddleBottom between 180
                        // degrees and the chosen angle.
                        proposedMiddleBottomRadius = CalculateRadius(bounds.Bottom - 1 - spindlePoint.Y - args.LargestDivisionHeight, 
                            spindlePoint.X - bounds.Left - args.LargestDivisionWidth);
                        proposedMiddleLeftRadius = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.GetRadiusAtEdgeCenter(args, spindlePoint, 180F, angle);
                        radius = CalculateRadius(proposedMiddleBottomRadius, proposedMiddleLeftRadius);
                        break;
                }
                return radius;
            }

            /// <summary>
            /// Picks which end angle limits a three-quadrant arc. For Right|Top|Left and
            /// Right|Left|Bottom it keeps the angle with the larger |sin|, and for Right|Top|Bottom
            /// and Top|Left|Bottom the one with the larger |cos|. A tie selects endAngle. For
            /// example, start 210 (|sin| 0.5) and end 300 (|sin| 0.866) give 300. Any other
            /// classification gives 0.
            /// </summary>
            private static float GetShortestEdgeSegment(float startAngle, float endAngle, NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment quadrants) {
                float angle;
                switch (quadrants) {
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left:
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(startAngle))) > System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(endAngle))) ? startAngle : endAngle;
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(startAngle))) > System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(endAngle))) ? startAngle : endAngle;
                        break;
                    default:
                        angle = 0;
                        break;
                }
                return angle;
            }
            
            /// <summary>
            /// Middle's own versions of the edge-center hooks are inert. Middle's shown methods
            /// call these hooks only on the edge-center instances.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                return 0;
            }
            
            /// <summary>
            /// Returns the point unchanged, for the same reason as GetRadiusAtEdgeCenter above.
            /// </summary>
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                return spindlePoint;
            }
            
            /// <summary>
            /// Shifts the centered point away from the uncovered side. Each MiddleTop or
            /// MiddleBottom call moves only X, and each MiddleLeft or MiddleRight call moves only
            /// Y. A two-quadrant arc therefore moves both coordinates, independently of call order,
            /// while a three-quadrant arc moves one. A full circle matches no case and keeps the
            /// center.
            /// </summary>
            protected static System.Drawing.PointF AdjustCenterOrigin(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                float horizontalAngle, verticalAngle, angle;
                NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment quadrants = GetQuadrantSegments(args, out horizontalAngle, out verticalAngle);
                switch (quadrants) {
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left:
                        // Top and Left: the -180 is passed to MiddleBottom.AdjustSpindlePoint,
                        // which only takes its cosine, so it acts exactly like the 180 used in
                        // GetRadiusFromSpindlePoint. For example, with a horizontal angle of 90
                        // the X shift is -(cos 90 + cos -180) × 0.5 × Width/2 = 1 × 0.5 × 100 =
                        // +50 for Width 200.
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.AdjustSpindlePoint(args.Bounds, spindlePoint, -180F, horizontalAngle);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleRight.AdjustSpindlePoint(args.Bounds, spindlePoint, verticalAngle, 90F);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top:
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.AdjustSpindlePoint(args.Bounds, spindlePoint, horizontalAngle, 0F);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.AdjustSpindlePoint(args.Bounds, spindlePoint, verticalAngle, 90F);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleTop.AdjustSpindlePoint(args.Bounds, spindlePoint, horizontalAngle, 0F);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.AdjustSpindlePoint(args.Bounds, spindlePoint, 270F, verticalAngle);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleTop.AdjustSpindlePoint(args.Bounds, spindlePoint, 180F, horizontalAngle);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleRight.AdjustSpindlePoint(args.Bounds, spindlePoint, 270F, verticalAngle);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left:
                        // Right, Top and Left: only Y moves, through MiddleLeft, between the
                        // limiting end angle and 90 degrees.
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.AdjustSpindlePoint(args.Bounds, spindlePoint, angle, 90F);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleLeft.AdjustSpindlePoint(args.Bounds, spindlePoint, 270F, angle);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        // Right, Top and Bottom: only X moves, through MiddleBottom, between the
                        // limiting end angle and 0 degrees.
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.AdjustSpindlePoint(args.Bounds, spindlePoint, angle, 0F);
                        break;
                    case NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom:
                        angle = GetShortestEdgeSegment(args.StartAngle, args.EndAngle, quadrants);
                        spindlePoint = NationalInstruments.Restricted.SpindlePointLocation.MiddleBottom.AdjustSpindlePoint(args.Bounds, spindlePoint, 180F, angle);
                        break;
                }
                return spindlePoint;
            }
            
            /// <summary>
            /// Maps the pair of quadrants holding the start and end angles to the set of covered
            /// sides, with mirrored tables for the two sweep directions. Within each table, a
            /// two-quadrant result ties each out angle to the same quadrant in both directions. For
            /// Left|Top, horizontalAngle is the angle in Quadrant.One whether the sweep goes
            /// One→Three or Three→One. Three-quadrant results and All leave both outs at 0. Every
            /// path assigns quadrant, so the initial Bottom is never returned.
            /// </summary>
            protected static NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment GetQuadrantSegments(NationalInstruments.Restricted.SpindleLayoutArgs args, out float horizontalAngle, out float verticalAngle) {
                float startAngle = args.StartAngle, endAngle = args.EndAngle;
                NationalInstruments.UI.Internal.Quadrant startQuadrant = MathInternal.GetQuadrant(startAngle);
                NationalInstruments.UI.Internal.Quadrant endQuadrant = MathInternal.GetQuadrant(endAngle);
                NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                horizontalAngle = 0;
                verticalAngle = 0;
                // Sweep that is not clockwise: the start quadrant is the first in each pair below.
                // Any pair not listed, such as both angles in one quadrant, falls to All.
                if ((args.IsClockWiseSweep == false))
                {
                    if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.One) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Three))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top;
                        horizontalAngle = startAngle;
                        verticalAngle = endAngle;
                    }
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Three) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.One))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                        horizontalAngle = startAngle;
                        verticalAngle = endAngle;
                    } 
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Four) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Two))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top;
                        verticalAngle = startAngle;
                        horizontalAngle = endAngle;
                    } 
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Two) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Four))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                        verticalAngle = startAngle;
                        horizontalAngle = endAngle;
                    } 
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Four) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Three))) {
                        // Start in Four and end in Three counter-clockwise covers three sides. The
                        // clockwise table gives the same result for Three→Four.
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left;
                    }
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.One) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Four))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                    }
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Two) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.One))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                    }
                    else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Three) 
                                && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Two))) {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                    }
                    else {
                        quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.All;
                    }
                }
                else if (((endQuadrant == NationalInstruments.UI.Internal.Quadrant.One) 
                            && (startQuadrant == NationalInstruments.UI.Internal.Quadrant.Three)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top;
                    horizontalAngle = endAngle;
                    verticalAngle = startAngle;
                }
				else if (((endQuadrant == NationalInstruments.UI.Internal.Quadrant.Three) 
                            && (startQuadrant == NationalInstruments.UI.Internal.Quadrant.One)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                    horizontalAngle = endAngle;
                    verticalAngle = startAngle;
                } 
                else if (((endQuadrant == NationalInstruments.UI.Internal.Quadrant.Four) 
                            && (startQuadrant == NationalInstruments.UI.Internal.Quadrant.Two)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top;
                    verticalAngle = endAngle;
                    horizontalAngle = startAngle;
                } 
                else if (((endQuadrant == NationalInstruments.UI.Internal.Quadrant.Two) 
                            && (startQuadrant == NationalInstruments.UI.Internal.Quadrant.Four)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                    verticalAngle = endAngle;
                    horizontalAngle = startAngle;
                } 
                else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Three) 
                            && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Four)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left;
                } 
                else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Four) 
                            && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.One)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                } 
                else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.One) 
                            && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Two)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Left | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                }
				else if (((startQuadrant == NationalInstruments.UI.Internal.Quadrant.Two) 
                            && (endQuadrant == NationalInstruments.UI.Internal.Quadrant.Three)))
				{
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Right | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Top | NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.Bottom;
                }
                else
				{
                    // Clockwise pairs that are not listed, including arcs that start and end in
                    // one quadrant, are treated as a full circle.
                    quadrant = NationalInstruments.Restricted.SpindlePointLocation.QuadrantSegment.All;
                }
                return quadrant;
            }
            
            /// <summary>
            /// Middle uses a smaller shield fraction than the 0.67 the other placements inherit. No
            /// method in this class reads it, since Middle's AdjustShield does nothing.
            /// </summary>
            public override float ShieldRadiusFraction {
                get {
                    return 0.5F;
                }
            }
        }
        
        /// <summary>
        /// Edge-center placements. The spindle sits on the midline of one edge, inset by half a
        /// label dimension, and is then shifted along that edge according to the end angles.
        /// Subclasses supply the edge position, the ordering of the two angles and the angle that
        /// limits the shield.
        /// </summary>
        private abstract class EdgeCenterBase : NationalInstruments.Restricted.SpindlePointLocation.SpindleBase {
            
            protected abstract void GetPositiveNegativeSides(float startAngle, float endAngle, out float negativeSideAngle, out float positiveSideAngle);
            
            protected abstract System.Drawing.PointF GetEdgeCenterSpindle(System.Drawing.Rectangle bounds, float bottomSpace, float sideSpace);
            
            protected abstract float GetShortestSegmentAngle(float startAngle, float endAngle);
            
            /// <summary>
            /// Scales the angle-driven shift in AdjustSpindlePoint. With this value 0.5, the point
            /// moves at most half of the half-extent for each unit of the summed cosines or sines.
            /// </summary>
            protected const float SpindlePointShiftFraction = 0.5F;
            
            /// <summary>
            /// BaseScaleWeight and ShieldScaleWeight sum to 1. AdjustShield uses them to take a
            /// weighted point 20% of the way from the shield scale edge toward the base scale edge.
            /// </summary>
            protected const float BaseScaleWeight = 0.2F;
            
            protected const float ShieldScaleWeight = 0.8F;
            
            /// <summary>
            /// LabelHeight/2 is passed as the inset for the top and bottom edges and LabelWidth/2
            /// for the left and right edges. The angles are ordered into negative and positive
            /// sides before the shift along the edge.
            /// </summary>
            public override System.Drawing.PointF GetSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args) {
                System.Drawing.PointF edgeCenterSpindle = GetEdgeCenterSpindle(args.Bounds, args.LabelHeight / 2F, args.LabelWidth / 2F);
                float negativeSideAngle, positiveSideAngle;
                GetPositiveNegativeSides(args.StartAngle, args.EndAngle, out negativeSideAngle, out positiveSideAngle);
                return AdjustSpindlePoint(args.Bounds, edgeCenterSpindle, negativeSideAngle, positiveSideAngle);
            }
            
            /// <summary>
            /// Uses the same side ordering as GetSpindlePoint, so the radius is computed for the
            /// angles that moved the point.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                float negativeSideAngle, positiveSideAngle;
                GetPositiveNegativeSides(args.StartAngle, args.EndAngle, out negativeSideAngle, out positiveSideAngle);
                return GetRadiusAtEdgeCenter(args, spindlePoint, negativeSideAngle, positiveSideAngle);
            }
        }
        
        /// <summary>
        /// Spindle centered on the top edge. The shield grows upward past the top, and the radius
        /// is limited by the bottom edge and the two sides.
        /// </summary>
        private class MiddleTopImpl : NationalInstruments.Restricted.SpindlePointLocation.EdgeCenterBase {
            
            public override string Name {
                get {
                    return "MiddleTop";
                }
            }
            
            /// <summary>
            /// Acts only when the two scale bounds have different bottoms. For example, shield
            /// bottom 200 and base bottom 150 give 0.8×200 + 0.2×150 = 190. With the flushed Y at
            /// 0, the shield radius becomes 190 × 0.67 ≈ 127.3, and the spindle is moved up from
            /// the flushed point.
            /// </summary>
            public override System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius) {
                if ((baseScaleBounds.Bottom != shieldScaleBounds.Bottom)) {
                    float shieldedBottom = (shieldScaleBounds.Bottom * ShieldScaleWeight) + (baseScaleBounds.Bottom * BaseScaleWeight);
                    shieldRadius = ((shieldedBottom - flushedSpindlePoint.Y) * ShieldRadiusFraction);
                    spindlePoint = this.GetShieldedSpindlePoint(arc, bounds, flushedSpindlePoint, shieldRadius);
                }
                
                return spindlePoint;
            }

            /// <summary>
            /// Moves the point down by half the spindle rectangle's height, toward the interior.
            /// </summary>
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y + spindleRect.Height / 2);
            }
            
            /// <summary>
            /// Moves up by |sin| of the limiting end angle times shieldRadius. For example, a
            /// radius of 100 at 30 degrees moves the point 50 above its input.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float angle = GetShortestSegmentAngle(arc.StartAngle, arc.EndAngle);
                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(angle)))*shieldRadius)); 
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y - shieldYOffset);
            }
            
            /// <summary>
            /// Chooses the end angle with the smaller |sin|, that is, the one closer to horizontal.
            /// A tie selects endAngle.
            /// </summary>
            protected override float GetShortestSegmentAngle(float startAngle, float endAngle) {
                if ((System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(startAngle))) 
                            < System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(endAngle)))))
				{
                    return startAngle;
                }
                return endAngle;
            }
            
            /// <summary>
            /// baseHeight is how far the base spindle is below the top edge, and shieldHeight is
            /// how far the shield spindle is above it. For example, with the top at 0, a base Y of
            /// 20 and a shield Y of -5, the values are 20 and 5, so the shield Y is raised by 15 to
            /// 10.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                float baseHeight = baseSpindle.Y - bounds.Top;
                float shieldHeight = bounds.Top - shieldSpindle.Y;
                if ((shieldHeight < baseHeight))
                    shieldSpindle.Y += baseHeight - shieldHeight;
                return shieldSpindle;
            }

            /// <summary>
            /// Keeps X and snaps Y onto the top edge line.
            /// </summary>
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(spindlePoint.X, bounds.Top);
            }
            
            /// <summary>
            /// Integer division centers X on the int rectangle, and Y is inset by the half label
            /// height passed as bottomSpace.
            /// </summary>
            protected override System.Drawing.PointF GetEdgeCenterSpindle(System.Drawing.Rectangle bounds, float bottomSpace, float sideSpace) {
                return new System.Drawing.PointF(bounds.X + bounds.Width / 2, (bounds.Top) + bottomSpace);
            }
            
            /// <summary>
            /// For the top edge the larger angle is the positive side. The other three edges assign
            /// the smaller angle to the positive side.
            /// </summary>
            protected override void GetPositiveNegativeSides(float startAngle, float endAngle, out float negativeSideAngle, out float positiveSideAngle) {
                if ((startAngle < endAngle))
                {
                    positiveSideAngle = endAngle;
                    negativeSideAngle = startAngle;
                }
                else
                {
                    positiveSideAngle = startAngle;
                    negativeSideAngle = endAngle;
                }
            }
            
            /// <summary>
            /// Three limits are combined: the clearance down to the last inside row less the
            /// largest division height, and the left and right clearances less each side's label
            /// width. The side clearances are divided by |cos| of that side's angle. For example, a
            /// left clearance of 80 at 60 degrees proposes 160, so a tick offset of 120 would
            /// decide.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float minSideOffset = GetWidthFromDegrees(args, negativeSideAngle);
                float posSideOffset = GetWidthFromDegrees(args, positiveSideAngle);
                float tickOffset = bounds.Bottom - 1 - spindlePoint.Y - args.LargestDivisionHeight;
                float proposedRadius = GetProposedRadiusWidth(negativeSideAngle, spindlePoint.X - bounds.Left - minSideOffset);
                float proposedRadius2 = GetProposedRadiusWidth(positiveSideAngle, bounds.Right - spindlePoint.X - posSideOffset);
                return CalculateRadius(CalculateRadius(tickOffset, proposedRadius), proposedRadius2);
            }

            /// <summary>
            /// Shifts X by -(cos a + cos b) × 0.5 × (Width/2), where Width/2 is integer division.
            /// Angles of 30 and 150 cancel and give no shift. Angles of 0 and 90 with Width 200
            /// give -1 × 0.5 × 100 = -50, moving the point left.
            /// </summary>
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                float posVector = ((float)(System.Math.Cos(MathInternal.ToRadians(negativeSideAngle)))); 
                float negVector = ((float)(System.Math.Cos(MathInternal.ToRadians(positiveSideAngle)))); 
                float vectorSum = -(negVector + posVector);
                return new System.Drawing.PointF(spindlePoint.X + vectorSum * SpindlePointShiftFraction * (bounds.Width / 2), spindlePoint.Y);
            }
        }
        
        /// <summary>
        /// Spindle centered on the left edge. The shield grows leftward past the left edge, and the
        /// radius is limited by the right edge and the top and bottom clearances.
        /// </summary>
        private class MiddleLeftImpl : NationalInstruments.Restricted.SpindlePointLocation.EdgeCenterBase {
            
            public override string Name {
                get {
                    return "MiddleLeft";
                }
            }
            
            /// <summary>
            /// Acts only when the two scale bounds have different right edges. The shield radius is
            /// 0.67 of the distance from the flushed X to the weighted right edge, 80% shield and
            /// 20% base.
            /// </summary>
            public override System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius) {
                if ((baseScaleBounds.Right != shieldScaleBounds.Right))
                {
                    float shieldedRight = (shieldScaleBounds.Right * ShieldScaleWeight) + (baseScaleBounds.Right * BaseScaleWeight);
                    shieldRadius = ((shieldedRight - flushedSpindlePoint.X) * ShieldRadiusFraction);
                    spindlePoint = this.GetShieldedSpindlePoint(arc, bounds, flushedSpindlePoint, shieldRadius);
                }
                return spindlePoint;
            }

            /// <summary>
            /// Moves the point right by half the spindle rectangle's width, toward the interior.
            /// </summary>
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X + spindleRect.Width / 2, spindlePoint.Y);
            }
            
            /// <summary>
            /// Moves left by |cos| of the limiting end angle times shieldRadius. For example, a
            /// radius of 100 at 60 degrees moves the point 50.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float angle = GetShortestSegmentAngle(arc.StartAngle, arc.EndAngle);
                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(angle)))*shieldRadius)); 
                return new System.Drawing.PointF(spindlePoint.X - shieldXOffset, spindlePoint.Y);
            }
            
            /// <summary>
            /// Chooses the end angle with the smaller |cos|, that is, the one closer to vertical. A
            /// tie selects endAngle.
            /// </summary>
            protected override float GetShortestSegmentAngle(float startAngle, float endAngle) {
                if ((System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(startAngle))) 
                            < System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(endAngle)))))
				{
                    return startAngle;
                }
                return endAngle;
            }
            
            /// <summary>
            /// Horizontal form of the top-edge rule. If the shield spindle lies left of the edge by
            /// less than the base spindle lies right of it, the shield spindle is moved right by
            /// the difference.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                float baseWidth = baseSpindle.X - bounds.Left;
                float shieldWidth = bounds.Left - shieldSpindle.X;
                if ((shieldWidth < baseWidth))
                    shieldSpindle.X += baseWidth - shieldWidth;

                return shieldSpindle;
            }

            /// <summary>
            /// Keeps Y and snaps X onto the left edge line.
            /// </summary>
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Left, spindlePoint.Y);
            }

            protected override System.Drawing.PointF GetEdgeCenterSpindle(System.Drawing.Rectangle bounds, float bottomSpace, float sideSpace) {
                return new System.Drawing.PointF(bounds.Left + sideSpace, bounds.Y + bounds.Height / 2);
            }
            
            /// <summary>
            /// The smaller angle is the positive side. The positive side's height sets the top
            /// clearance in GetRadiusAtEdgeCenter, and the negative side's height sets the bottom
            /// clearance.
            /// </summary>
            protected override void GetPositiveNegativeSides(float startAngle, float endAngle, out float negativeSideAngle, out float positiveSideAngle) {
                if ((startAngle < endAngle))
                {
                    positiveSideAngle = startAngle;
                    negativeSideAngle = endAngle;
                }
                else
                {
                    positiveSideAngle = endAngle;
                    negativeSideAngle = startAngle;
                }
            }
            
            /// <summary>
            /// Three limits are combined: the clearance to the last inside column less the largest
            /// division width, and the bottom and top clearances less each side's label height. The
            /// vertical clearances are divided by |sin| of that side's angle before the minimum is
            /// taken.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float minSideOffset = GetHeightFromDegrees(args, negativeSideAngle);
                float posSideOffset = GetHeightFromDegrees(args, positiveSideAngle);
                float tickOffset = bounds.Right - 1 - spindlePoint.X - args.LargestDivisionWidth;
                float proposedRadius = GetProposedRadiusHeight(negativeSideAngle, bounds.Bottom - spindlePoint.Y - minSideOffset);
                float proposedRadius2 = GetProposedRadiusHeight(positiveSideAngle, spindlePoint.Y - bounds.Top - posSideOffset);
                return CalculateRadius(CalculateRadius(tickOffset, proposedRadius), proposedRadius2);
            }

            /// <summary>
            /// Shifts Y by (sin a + sin b) × 0.5 × (Height/2), with no negation. Angles of 90 and
            /// 270 cancel. Angles of 30 and 60 with Height 100 give about 1.366 × 0.5 × 50 ≈ 34
            /// downward.
            /// </summary>
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                float posVector = ((float)(System.Math.Sin(MathInternal.ToRadians(negativeSideAngle)))); 
                float negVector = ((float)(System.Math.Sin(MathInternal.ToRadians(positiveSideAngle)))); 
                float vectorSum = negVector + posVector;
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y + vectorSum * SpindlePointShiftFraction * (bounds.Height / 2));
            }
        }
        
        /// <summary>
        /// Spindle centered on the bottom edge. The shield grows downward past Bounds.Bottom, and
        /// the radius is limited by the top edge and the two sides.
        /// </summary>
        private class MiddleBottomImpl : NationalInstruments.Restricted.SpindlePointLocation.EdgeCenterBase {
            
            public override string Name {
                get {
                    return "MiddleBottom";
                }
            }
            
            /// <summary>
            /// Acts only when the two scale bounds have different tops. The distance is measured
            /// upward from the flushed Y to the weighted top, so a shield above the base gives a
            /// positive radius.
            /// </summary>
            public override System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius) {
                if ((baseScaleBounds.Top != shieldScaleBounds.Top))
                {
                    float shieldedTop = (shieldScaleBounds.Top * ShieldScaleWeight) + (baseScaleBounds.Top * BaseScaleWeight);
                    shieldRadius = ((flushedSpindlePoint.Y - shieldedTop) * ShieldRadiusFraction);
                    spindlePoint = this.GetShieldedSpindlePoint(arc, bounds, flushedSpindlePoint, shieldRadius);
                }
                return spindlePoint;
            }

            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                // Moves the point up by half the spindle rectangle's height, toward the interior.
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y - spindleRect.Height / 2);
            }
            
            /// <summary>
            /// Moves down by |sin| of the limiting end angle times shieldRadius.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float angle = GetShortestSegmentAngle(arc.StartAngle, arc.EndAngle);
                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(angle)))*shieldRadius)); 
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y + shieldYOffset);
            }
            
            /// <summary>
            /// Chooses the end angle with the smaller |sin|. This is the same rule as for the top
            /// edge, and a tie selects endAngle.
            /// </summary>
            protected override float GetShortestSegmentAngle(float startAngle, float endAngle) {
                if ((System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(startAngle))) 
                            < System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(endAngle)))))
				{
                    return startAngle;
                }
                return endAngle;
            }

            /// <summary>
            /// Mirror of the top-edge rule. If the shield spindle sits below Bottom by less than
            /// the base spindle sits above it, the shield spindle is raised by the difference.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                float baseHeight = bounds.Bottom - baseSpindle.Y;
                float shieldHeight = shieldSpindle.Y - bounds.Bottom;
                if ((shieldHeight < baseHeight))
                    shieldSpindle.Y -= baseHeight - shieldHeight;
                return shieldSpindle;
            }
            
            /// <summary>
            /// Keeps X and snaps Y onto Bounds.Bottom, which is one row past the last row inside.
            /// </summary>
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(spindlePoint.X, bounds.Bottom);
            }

            /// <summary>
            /// Integer division centers X, and Y is inset upward from Bottom by half the label
            /// height.
            /// </summary>
            protected override System.Drawing.PointF GetEdgeCenterSpindle(System.Drawing.Rectangle bounds, float bottomSpace, float sideSpace) {
                return new System.Drawing.PointF(bounds.X + bounds.Width / 2, (bounds.Bottom) - bottomSpace);
            }
            
            /// <summary>
            /// The smaller angle is the positive side, the opposite of MiddleTop's ordering.
            /// </summary>
            protected override void GetPositiveNegativeSides(float startAngle, float endAngle, out float negativeSideAngle, out float positiveSideAngle) {
                if ((startAngle < endAngle))
                {
                    positiveSideAngle = startAngle;
                    negativeSideAngle = endAngle;
                }
                else
                {
                    positiveSideAngle = endAngle;
                    negativeSideAngle = startAngle;
                }
            }
            
            /// <summary>
            /// The same three-limit scheme as MiddleTop, except that the tick clearance is measured
            /// up to the top edge, without a -1 because Top is inside the rectangle.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float minSideOffset = GetWidthFromDegrees(args, negativeSideAngle);
                float posSideOffset = GetWidthFromDegrees(args, positiveSideAngle);
                float tickOffset = spindlePoint.Y - bounds.Top - args.LargestDivisionHeight;
                float proposedRadius = GetProposedRadiusWidth(negativeSideAngle, spindlePoint.X - bounds.Left - minSideOffset);
                float proposedRadius2 = GetProposedRadiusWidth(positiveSideAngle, bounds.Right - spindlePoint.X - posSideOffset);
                return CalculateRadius(CalculateRadius(tickOffset, proposedRadius), proposedRadius2);
            }

            /// <summary>
            /// Uses the same X shift formula as MiddleTop, so the same pair of angles moves a
            /// top-edge or bottom-edge spindle by the same amount.
            /// </summary>
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                float posVector = ((float)(System.Math.Cos(MathInternal.ToRadians(negativeSideAngle)))); 
                float negVector = ((float)(System.Math.Cos(MathInternal.ToRadians(positiveSideAngle)))); 
                float vectorSum = -(negVector + posVector);
                return new System.Drawing.PointF(spindlePoint.X + vectorSum * SpindlePointShiftFraction * (bounds.Width / 2), spindlePoint.Y);
            }
        }
        
        /// <summary>
        /// Spindle centered on the right edge. The shield grows rightward past Bounds.Right, and
        /// the radius is limited by the left edge and the top and bottom clearances.
        /// </summary>
        private class MiddleRightImpl : NationalInstruments.Restricted.SpindlePointLocation.EdgeCenterBase {
            
            public override string Name {
                get {
                    return "MiddleRight";
                }
            }

            /// <summary>
            /// Acts only when the two scale bounds have different left edges. The distance is
            /// measured leftward from the flushed X to the weighted left edge, then scaled by 0.67.
            /// </summary>
            public override System.Drawing.PointF AdjustShield(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.RectangleF baseScaleBounds, System.Drawing.RectangleF shieldScaleBounds, System.Drawing.PointF flushedSpindlePoint, System.Drawing.PointF spindlePoint, ref float shieldRadius) {
                if ((baseScaleBounds.Left != shieldScaleBounds.Left))
                {
                    float shieldedLeft = (shieldScaleBounds.Left * ShieldScaleWeight) + (baseScaleBounds.Left * BaseScaleWeight);
                    shieldRadius = ((flushedSpindlePoint.X - shieldedLeft) * ShieldRadiusFraction);
                    spindlePoint = this.GetShieldedSpindlePoint(arc, bounds, flushedSpindlePoint, shieldRadius);
                }
                return spindlePoint;
            }
            
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                // Moves the point left by half the spindle rectangle's width, toward the interior.
                return new System.Drawing.PointF(spindlePoint.X - spindleRect.Width / 2, spindlePoint.Y);
            }
            
            /// <summary>
            /// Moves right by |cos| of the limiting end angle times shieldRadius.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float angle = GetShortestSegmentAngle(arc.StartAngle, arc.EndAngle);
                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(angle)))*shieldRadius)); 
                return new System.Drawing.PointF(spindlePoint.X + shieldXOffset, spindlePoint.Y);
            }
            
            protected override float GetShortestSegmentAngle(float startAngle, float endAngle) {
                if ((System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(startAngle))) 
                            < System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(endAngle)))))
				{
                    return startAngle;
                }
                return endAngle;
            }
            
            /// <summary>
            /// Mirror of the left-edge rule. If the shield spindle lies right of Right by less than
            /// the base spindle lies left of it, the shield spindle is moved left by the
            /// difference.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                float baseWidth = bounds.Right - baseSpindle.X;
                float shieldWidth = shieldSpindle.X - bounds.Right;
                if ((shieldWidth < baseWidth))
                    shieldSpindle.X -= baseWidth - shieldWidth;
                    
                return shieldSpindle;
            }
            
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Right, spindlePoint.Y);
            }

            protected override System.Drawing.PointF GetEdgeCenterSpindle(System.Drawing.Rectangle bounds, float bottomSpace, float sideSpace) {
                // Inset from Right by half the label width, with Y centered by integer division.
                return new System.Drawing.PointF(bounds.Right - sideSpace, bounds.Y + bounds.Height / 2);
            }
            
            protected override void GetPositiveNegativeSides(float startAngle, float endAngle, out float negativeSideAngle, out float positiveSideAngle) {
                if ((startAngle < endAngle))
                {
                    positiveSideAngle = startAngle;
                    negativeSideAngle = endAngle;
                }
                else
                {
                    positiveSideAngle = endAngle;
                    negativeSideAngle = startAngle;
                }
            }
            
            /// <summary>
            /// The same vertical limits as MiddleLeft, with the tick clearance measured to the left
            /// edge less the largest division width.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float minSideOffset = GetHeightFromDegrees(args, negativeSideAngle);
                float posSideOffset = GetHeightFromDegrees(args, positiveSideAngle);
                float tickOffset = spindlePoint.X - bounds.Left - args.LargestDivisionWidth;
                float proposedRadius = GetProposedRadiusHeight(negativeSideAngle, bounds.Bottom - spindlePoint.Y - minSideOffset);
                float proposedRadius2 = GetProposedRadiusHeight(positiveSideAngle, spindlePoint.Y - bounds.Top - posSideOffset);
                return CalculateRadius(CalculateRadius(tickOffset, proposedRadius), proposedRadius2);
            }

            /// <summary>
            /// Uses the same Y shift formula as MiddleLeft.
            /// </summary>
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                float posVector = ((float)(System.Math.Sin(MathInternal.ToRadians(negativeSideAngle)))); 
                float negVector = ((float)(System.Math.Sin(MathInternal.ToRadians(positiveSideAngle)))); 
                float vectorSum = negVector + posVector;
                return new System.Drawing.PointF(spindlePoint.X, spindlePoint.Y + vectorSum * SpindlePointShiftFraction * (bounds.Height / 2));
            }
        }
        
        /// <summary>
        /// Corner placements. The spindle is inset from a corner by half the label width and
        /// height, it is not shifted by angle, and the inherited AdjustShield leaves shieldRadius
        /// and the point unchanged.
        /// </summary>
        private abstract class CornerBase : NationalInstruments.Restricted.SpindlePointLocation.SpindleBase {
            
            protected abstract System.Drawing.PointF GetCornerSpindle(System.Drawing.Rectangle bounds, float xSpace, float ySpace);
            
            /// <summary>
            /// Corners take no part in the edge-center radius scheme, so this hook returns 0. The
            /// shown code calls it only through edge-center instances.
            /// </summary>
            protected override float GetRadiusAtEdgeCenter(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                return 0;
            }
            
            protected override System.Drawing.PointF AdjustSpindlePoint(System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float negativeSideAngle, float positiveSideAngle) {
                return spindlePoint;
            }
            
            /// <summary>
            /// Unlike EdgeCenterBase, this passes the half label width first, as xSpace, and the
            /// half label height second, as ySpace.
            /// </summary>
            public override System.Drawing.PointF GetSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args) {
                return GetCornerSpindle(args.Bounds, args.LabelWidth / 2F, args.LabelHeight / 2F);
            }
        }
        
        /// <summary>
        /// Upper-right corner. The shield moves the point up and to the right, and the radius is
        /// limited by the left and bottom clearances.
        /// </summary>
        private class UpperRightImpl : NationalInstruments.Restricted.SpindlePointLocation.CornerBase {

            public override string Name {
                get {
                    return "UpperRight";
                }
            }

            /// <summary>
            /// Moves left and down by half of spindleRect, toward the interior.
            /// </summary>
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X - spindleRect.Width / 2, spindlePoint.Y + spindleRect.Height / 2);
            }

            /// <summary>
            /// Returns the corner itself, (Right, Top), whatever the input point.
            /// </summary>
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Right, bounds.Top);
            }

            /// <summary>
            /// MiddleTop corrects only Y and MiddleRight only X, and both read the unchanged
            /// baseSpindle, so applying them in either order gives the same point.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                shieldSpindle = SpindlePointLocation.MiddleTop.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                shieldSpindle = SpindlePointLocation.MiddleRight.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                return shieldSpindle;
            }

            /// <summary>
            /// A non-positive SweepAngle takes the vertical angle from the start and the horizontal
            /// angle from the end, and a positive one swaps them. For example, with a radius of
            /// 100, a horizontal angle of 30 and a vertical angle of 60, both offsets are 50,
            /// moving the point right 50 and up 50.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float verticalAngle, horizontalAngle;
                if (arc.SweepAngle <= 0) {
                    verticalAngle = arc.StartAngle;
                    horizontalAngle = arc.EndAngle;
                }
                else {
                    verticalAngle = arc.EndAngle;
                    horizontalAngle = arc.StartAngle;
                }

                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(horizontalAngle)))*shieldRadius)); 
                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(verticalAngle)))*shieldRadius));
                
                return new System.Drawing.PointF(spindlePoint.X + shieldXOffset, spindlePoint.Y - shieldYOffset);
            }

            /// <summary>
            /// Orders the end angles into small and big. The small angle sets the label width taken
            /// from the left clearance, and the big angle sets the label height taken from the
            /// bottom clearance. Each clearance is converted into a radius proposal, and
            /// CalculateRadius keeps the smaller.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float horizontalOffset, verticalOffset;
                float smallAngle, bigAngle;
                if ((args.StartAngle < args.EndAngle)) {
                    smallAngle = args.StartAngle;
                    bigAngle = args.EndAngle;
                }
                else {
                    smallAngle = args.EndAngle;
                    bigAngle = args.StartAngle;
                }
                horizontalOffset = GetWidthFromDegrees(args, smallAngle);
                verticalOffset = GetHeightFromDegrees(args, bigAngle);
                float proposedWidth = GetProposedRadiusWidth(smallAngle, spindlePoint.X - bounds.Left - horizontalOffset);
                float proposedHeight = GetProposedRadiusHeight(bigAngle, bounds.Bottom - spindlePoint.Y - verticalOffset);
                return CalculateRadius(proposedWidth, proposedHeight);
            }

            /// <summary>
            /// Inset from the upper-right corner: left by xSpace and down by ySpace.
            /// </summary>
            protected override System.Drawing.PointF GetCornerSpindle(System.Drawing.Rectangle bounds, float xSpace, float ySpace) {
                return new System.Drawing.PointF(bounds.Right - xSpace, bounds.Top + ySpace);
            }
        }
        
        /// <summary>
        /// Lower-left corner. The shield moves the point down and to the left, and the radius is
        /// limited by the right and top clearances.
        /// </summary>
        private class LowerLeftImpl : NationalInstruments.Restricted.SpindlePointLocation.CornerBase {
            
            public override string Name {
                get {
                    return "LowerLeft";
                }
            }

            /// <summary>
            /// Moves right and up by half of spindleRect, toward the interior.
            /// </summary>
            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X + spindleRect.Width / 2, spindlePoint.Y - spindleRect.Height / 2);
            }
            
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Left, bounds.Bottom);
            }

            /// <summary>
            /// Bottom and left clip corrections touch different coordinates, so their order does
            /// not change the result.
            /// </summary>
            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                shieldSpindle = SpindlePointLocation.MiddleBottom.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                shieldSpindle = SpindlePointLocation.MiddleLeft.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                return shieldSpindle;
            }

            /// <summary>
            /// The sweep test is the opposite of the upper-right corner's: a non-negative
            /// SweepAngle takes the vertical angle from the start. The horizontal angle feeds the X
            /// offset through |cos| and the vertical angle feeds the Y offset through |sin|.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float verticalAngle, horizontalAngle;
                if (arc.SweepAngle >= 0) {
                    verticalAngle = arc.StartAngle;
                    horizontalAngle = arc.EndAngle;
                }
                else {
                    verticalAngle = arc.EndAngle;
                    horizontalAngle = arc.StartAngle;
                }

                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(horizontalAngle)))*shieldRadius)); 
                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(verticalAngle)))*shieldRadius));
                
                return new System.Drawing.PointF(spindlePoint.X - shieldXOffset, spindlePoint.Y + shieldYOffset);
            }

            /// <summary>
            /// As for the upper-right corner, the small angle sets the width and the big angle the
            /// height, but the clearances are measured to the right and top edges.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float horizontalOffset, verticalOffset;
                float smallAngle, bigAngle;
                if ((args.StartAngle < args.EndAngle)) {
                    smallAngle = args.StartAngle;
                    bigAngle = args.EndAngle;
                }
                else {
                    smallAngle = args.EndAngle;
                    bigAngle = args.StartAngle;
                }
                horizontalOffset = GetWidthFromDegrees(args, smallAngle);
                verticalOffset = GetHeightFromDegrees(args, bigAngle);
                float proposedWidth = GetProposedRadiusWidth(smallAngle, bounds.Right - spindlePoint.X - horizontalOffset);
                float proposedHeight = GetProposedRadiusHeight(bigAngle, spindlePoint.Y - bounds.Top - verticalOffset);
                return CalculateRadius(proposedWidth, proposedHeight);
            }

            protected override System.Drawing.PointF GetCornerSpindle(System.Drawing.Rectangle bounds, float xSpace, float ySpace) {
                return new System.Drawing.PointF(bounds.Left + xSpace, bounds.Bottom - ySpace);
            }
        }
        
        /// <summary>
        /// Upper-left corner. The shield moves the point up and to the left, and the radius is
        /// limited by the right and bottom clearances.
        /// </summary>
        private class UpperLeftImpl : NationalInstruments.Restricted.SpindlePointLocation.CornerBase {
            
            public override string Name {
                get {
                    return "UpperLeft";
                }
            }

            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X + spindleRect.Width / 2, spindlePoint.Y + spindleRect.Height / 2);
            }
            
            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Left, bounds.Top);
            }

            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                shieldSpindle = SpindlePointLocation.MiddleTop.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                shieldSpindle = SpindlePointLocation.MiddleLeft.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                return shieldSpindle;
            }

            /// <summary>
            /// A non-negative SweepAngle takes the vertical angle from the start. The Y offset uses
            /// |sin| of the horizontal angle and the X offset uses |cos| of the vertical angle, as
            /// in the upper-right corner.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float verticalAngle, horizontalAngle;
                if (arc.SweepAngle >= 0) {
                    verticalAngle = arc.StartAngle;
                    horizontalAngle = arc.EndAngle;
                }
                else {
                    verticalAngle = arc.EndAngle;
                    horizontalAngle = arc.StartAngle;
                }

                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(horizontalAngle)))*shieldRadius)); 
                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(verticalAngle)))*shieldRadius));
                
                return new System.Drawing.PointF(spindlePoint.X - shieldXOffset, spindlePoint.Y - shieldYOffset);
            }

            /// <summary>
            /// The angle roles are reversed from the right-hand corners: the big angle sets the
            /// width taken from the right clearance, and the small angle sets the height taken from
            /// the bottom clearance.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float horizontalOffset, verticalOffset;
                float smallAngle, bigAngle;
                if ((args.StartAngle > args.EndAngle)) {
                    bigAngle = args.StartAngle;
                    smallAngle = args.EndAngle;
                }
                else {
                    smallAngle = args.StartAngle;
                    bigAngle = args.EndAngle;
                }
                horizontalOffset = GetWidthFromDegrees(args, bigAngle);
                verticalOffset = GetHeightFromDegrees(args, smallAngle);
                float proposedWidth = GetProposedRadiusWidth(bigAngle, bounds.Right - spindlePoint.X - horizontalOffset);
                float proposedHeight = GetProposedRadiusHeight(smallAngle, bounds.Bottom - spindlePoint.Y - verticalOffset);
                return CalculateRadius(proposedWidth, proposedHeight);
            }

            protected override System.Drawing.PointF GetCornerSpindle(System.Drawing.Rectangle bounds, float xSpace, float ySpace) {
                return new System.Drawing.PointF(bounds.Left + xSpace, bounds.Top + ySpace);
            }
        }
        
        /// <summary>
        /// Lower-right corner. The shield moves the point down and to the right, and the radius is
        /// limited by the left and top clearances.
        /// </summary>
        private class LowerRightImpl : NationalInstruments.Restricted.SpindlePointLocation.CornerBase {

            public override string Name {
                get {
                    return "LowerRight";
                }
            }

            public override System.Drawing.PointF GetNonShieldedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.RectangleF spindleRect) {
                return new System.Drawing.PointF(spindlePoint.X - spindleRect.Width / 2, spindlePoint.Y - spindleRect.Height / 2);
            }

            public override System.Drawing.PointF GetFlushedSpindlePoint(System.Drawing.PointF spindlePoint, System.Drawing.Rectangle bounds) {
                return new System.Drawing.PointF(bounds.Right, bounds.Bottom);
            }

            public override System.Drawing.PointF AdjustSpindlePointForClippedLabels(System.Drawing.Rectangle bounds, System.Drawing.PointF baseSpindle, System.Drawing.PointF shieldSpindle) {
                shieldSpindle = SpindlePointLocation.MiddleBottom.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                shieldSpindle = SpindlePointLocation.MiddleRight.AdjustSpindlePointForClippedLabels(bounds, baseSpindle, shieldSpindle);
                return shieldSpindle;
            }

            /// <summary>
            /// A non-positive SweepAngle takes the vertical angle from the start. The X offset
            /// comes from the horizontal angle and the Y offset from the vertical angle, and both
            /// are added.
            /// </summary>
            public override System.Drawing.PointF GetShieldedSpindlePoint(NationalInstruments.UI.Arc arc, System.Drawing.Rectangle bounds, System.Drawing.PointF spindlePoint, float shieldRadius) {
                float verticalAngle, horizontalAngle;
                if (arc.SweepAngle <= 0) {
                    verticalAngle = arc.StartAngle;
                    horizontalAngle = arc.EndAngle;
                }
                else {
                    verticalAngle = arc.EndAngle;
                    horizontalAngle = arc.StartAngle;
                }

                float shieldXOffset = ((float)(System.Math.Abs(System.Math.Cos(MathInternal.ToRadians(horizontalAngle)))*shieldRadius)); 
                float shieldYOffset = ((float)(System.Math.Abs(System.Math.Sin(MathInternal.ToRadians(verticalAngle)))*shieldRadius));
                
                return new System.Drawing.PointF(spindlePoint.X + shieldXOffset, spindlePoint.Y + shieldYOffset);
            }

            /// <summary>
            /// The big angle sets the width taken from the left clearance, and the small angle sets
            /// the height taken from the top clearance. The two proposals are combined with
            /// CalculateRadius.
            /// </summary>
            public override float GetRadiusFromSpindlePoint(NationalInstruments.Restricted.SpindleLayoutArgs args, System.Drawing.PointF spindlePoint) {
                System.Drawing.Rectangle bounds = args.Bounds;
                float horizontalOffset, verticalOffset;
                float smallAngle, bigAngle;
                if ((args.StartAngle > args.EndAngle)) {
                    bigAngle = args.StartAngle;
                    smallAngle = args.EndAngle;
                }
                else {
                    smallAngle = args.StartAngle;
                    bigAngle = args.EndAngle;
                }
                horizontalOffset = GetWidthFromDegrees(args, bigAngle);
                verticalOffset = GetHeightFromDegrees(args, smallAngle);
                float proposedWidth = GetProposedRadiusWidth(bigAngle, spindlePoint.X - bounds.Left - horizontalOffset);
                float proposedHeight = GetProposedRadiusHeight(smallAngle, spindlePoint.Y - bounds.Top - verticalOffset);
                return CalculateRadius(proposedWidth, proposedHeight);
            }

            protected override System.Drawing.PointF GetCornerSpindle(System.Drawing.Rectangle bounds, float xSpace, float ySpace) {
                return new System.Drawing.PointF(bounds.Right - xSpace, bounds.Bottom - ySpace);
            }
        }
        
        /// <summary>
        /// One bit per side, so covered sides combine with a bitwise OR, and All (15) equals all
        /// four bits. The switch cases in MiddleImpl match these combined values exactly, so
        /// Top|Left is 6 and Right|Top|Left is 7.
        /// </summary>
        [System.Flags()]
        private enum QuadrantSegment {
            Right = 1,
            Top = 2,
            Left = 4,
            Bottom = 8,
            All = 15,
        }
    }
}
