/*
 * Implements a round gauge pointer element: it lays out a radial scale around a spindle point,
 * derives the scale, inner, control and dial radii and the pointer length, and turns mouse,
 * keyboard and wheel input into value changes. Layout writes those radii onto RadialScale in a
 * fixed order, and GetPointerLength reads them, so the pointer length is only meaningful after
 * that order has run. Mouse input flows from HitTestInternal, which caches the hit area, through
 * OnActivated, which records angles around the spindle, to OnActiveMove, which turns drag angles
 * back into values according to the InteractionMode flags. The public query helpers swap in a
 * given style, read the scale, then restore the previous style and layout state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal class RadialNumericPointerElement : NumericPointerElement
	{
        /// <summary>
        /// Starting radius before the first Layout; Layout replaces it with the radius reported by
        /// the style for the current bounds.
        /// </summary>
        private const float DefaultRadialDialRadius = 1f;
        private const bool DefaultRadialSpindleVisible = true;
        private const RadialNumericPointerInteractionModes DefaultRadialInteractionMode = RadialNumericPointerInteractionModes.Indicator;
        private const RadialNumericPointerHitTestInfo DefaultRadialHitTestInfo = RadialNumericPointerHitTestInfo.None;
        /// <summary>
        /// NaN marks "no drag in progress" for the angle fields; ResetInteraction writes the same
        /// values back, so these defaults and that method must stay in step.
        /// </summary>
        private const double DefaultRadialDragStartAngle = double.NaN;
        private const double DefaultRadialDragNewAngle = double.NaN;
        private const double DefaultRadialSnapOffsetAngle = 0.0;
        private const double DefaultRadialSnapActiveAngle = double.NaN;
        /// <summary>
        /// Together with the upper bound below, this marks a band of mouse angles within 45 degrees
        /// of the 0/360 seam, where CalculateDragNewAngle chooses between the two wrap variants by
        /// distance instead of by sign.
        /// </summary>
        private const double DefaultRadialLowerBoundAngle = 45.0;
        private const double DefaultRadialUpperBoundAngle = 315.0;

        /// <summary>
        /// The dial color.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertyDialColor = new PropertyKey("DialColor");

        /// <summary>
        /// The spindle color.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertySpindleColor = new PropertyKey("SpindleColor");

        /// <summary>
        /// Is spindle visible.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertySpindleVisible = new PropertyKey("SpindleVisible");

        /// <summary>
        /// The interaction mode of the pointer.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");

        /// <summary>
        /// The scale arc.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertyScaleArc = RadialScaleElement.PropertyArc;

        /// <summary>
        /// The pointer length.
        /// </summary>
        /// <nodoc />
        public static readonly PropertyKey PropertyPointerLengthMode = new PropertyKey("PropertyPointerLengthMode");

        /// <summary>
        /// The serialization and reset logic compare against this value, so changing it also
        /// changes what ShouldSerializeValue treats as non-default.
        /// </summary>
        internal static readonly PointerLengthMode DefaultPointerLengthMode = UI.PointerLengthMode.Far;
        private static readonly Color DefaultRadialDialColor = SystemColors.Control;
        private static readonly Color DefaultRadialSpindleColor = SystemColors.Control;
        /// <summary>
        /// Starts at 240 degrees and sweeps -300, so the arc runs down to -60; a negative sweep
        /// makes the drag code test angles with reversed comparisons.
        /// </summary>
        private static readonly Arc DefaultRadialScaleArc = new Arc(240f, -300f);

        private float m_dialRadius = DefaultRadialDialRadius;
        /// <summary>
        /// Left at the enum's default value here; the constructor assigns DefaultPointerLengthMode
        /// through the property so the setter's recomputation of PointerLength can run.
        /// </summary>
        private PointerLengthMode m_pointerLengthMode;
        private Color m_dialColor = DefaultRadialDialColor;
        private Color m_spindleColor = DefaultRadialSpindleColor;
        private bool m_spindleVisible = DefaultRadialSpindleVisible;
        private RadialNumericPointerInteractionModes m_interactionMode = DefaultRadialInteractionMode;

        /// <summary>
        /// Interaction state shared by the hit-test, activation and drag methods: the last hit
        /// area, the mouse angle at drag start, the latest pointer angle, the accumulated offset
        /// from the anchor angle and the anchor angle itself.
        /// </summary>
        private RadialNumericPointerHitTestInfo m_hitTestInfo = DefaultRadialHitTestInfo;
        private double m_dragAngleStart = DefaultRadialDragStartAngle;
        private double m_dragAngleNew = DefaultRadialDragNewAngle;
        private double m_snapOffsetAngle = DefaultRadialSnapOffsetAngle;
        private double m_snapActiveAngle = DefaultRadialSnapActiveAngle;

        /// <summary>
        /// Cached distance from the spindle to the pointer tip; Layout and the PointerLengthMode
        /// setter both refresh it through GetPointerLength.
        /// </summary>
        private float m_pointerLength = 1F;

		/// <nodoc/>
		public RadialNumericPointerElement(IRadialNumericPointer radialNumericPointer)
			: base(radialNumericPointer)
		{
            // Assigns every default inside a scope built from Events; the arc, PointerLengthMode
            // and DialRadius go through their properties, so any derived values they compute are
            // also set up here.
            using (GenericScope.CreateEventLockScope(Events))
            {
                m_dialColor = DefaultRadialDialColor;
                m_spindleColor = DefaultRadialSpindleColor;
                m_spindleVisible = DefaultRadialSpindleVisible;
                m_interactionMode = DefaultRadialInteractionMode;
                RadialScale.Arc = DefaultRadialScaleArc;
                PointerLengthMode = DefaultPointerLengthMode;
                DialRadius = DefaultRadialDialRadius;
                m_hitTestInfo = DefaultRadialHitTestInfo;
                m_dragAngleStart = DefaultRadialDragStartAngle;
                m_snapActiveAngle = DefaultRadialSnapActiveAngle;
                m_snapOffsetAngle = DefaultRadialSnapOffsetAngle;
                m_dragAngleNew = DefaultRadialDragNewAngle;
            }
		}

		/// <summary>
		/// Create a new instance of Clone.
		/// </summary>
		protected override ControlElement CreateClone()
		{
			// The clone has no attached pointer object; it starts from defaults, which the cloning
			// framework is expected to overwrite.
			return new RadialNumericPointerElement(null);
		}

		/// <summary>
		/// Create a new instance of Scale.
		/// </summary>
		protected override ScaleElement CreateScale()
		{
			// Overrides the base scale factory so that Scale is always a RadialScaleElement, which
			// the RadialScale property below relies on.
			return new RadialScaleElement(Object);
		}

		#region Helper methods

        /// <summary>
		/// The radial scale element.
		/// </summary>
        internal RadialScaleElement RadialScale
        {
            // Returns null if Scale is some other type; almost every method here dereferences it
            // without a check, so CreateScale must keep producing a RadialScaleElement.
            get { return Scale as RadialScaleElement; }
        }

        /// <summary>
        /// Returns RadialNumericPointerStyle.
        /// </summary>
		private RadialNumericPointerStyle RadialStyle
		{
            // Cast of the base Style; hit testing, spindle lookup and value mapping all go through
            // this, so a non-radial style would make those calls fail.
            get { return Style as RadialNumericPointerStyle; }
		}

        /// <summary>
        /// Gets the RadialNumericPointer.
        /// </summary>
		private IRadialNumericPointer RadialNumericPointer
		{
            // The pointer interface handed to the style methods; it is null for clones made by
            // CreateClone.
            get { return NumericPointer as IRadialNumericPointer; }
		}
		#endregion

		#region public Properties

		#region Appearance Category

		/// <summary>
		/// Gets or sets the background color of the dial.
		/// </summary>
		/// <value>
		/// A <see cref="System.Drawing.Color"/> value that represents
		/// the background color of the dial. 
		/// The default is SystemColors.Control.
		/// </value>
		public Color DialColor
		{
			get { return m_dialColor; }
			set
			{
				// Only a real change triggers a repaint request and a property notification, so
				// assigning the same color repeatedly costs nothing.
				if (m_dialColor != value)
				{
					m_dialColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyDialColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the spindle in the pointer styles.
		/// </summary>
		/// <value>
		/// A <see cref="System.Drawing.Color"/> value that represents
		/// the color of the spindle. 
		/// The default is SystemColors.Control.
		/// </value>
		public Color SpindleColor
		{
			get { return m_spindleColor; }
			set
			{
				if (m_spindleColor != value)
				{
					m_spindleColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertySpindleColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show spindle.
		/// </summary>
		/// <value>
		/// <b>true</b> to display spindle; otherwise, <b>false</b>. 
		/// The default is <b>true</b>.
		/// </value>
		public bool SpindleVisible
		{
			get { return m_spindleVisible; }
			set
			{
				if (m_spindleVisible != value)
				{
					// Repaints first, then notifies listeners, matching the order used by the
					// other appearance setters.
					m_spindleVisible = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertySpindleVisible);
				}
			}
		}

		#endregion //Appearance Category

		#region Behavior Category

        /// <summary>
        /// Gets or sets the interaction mode of the pointer.
        /// </summary>
        /// <value>
        /// A <see cref="RadialNumericPointerInteractionModes"/> value that indicate
        /// what part of control is mutable. The default is Indicator.
        /// </value>
        public RadialNumericPointerInteractionModes InteractionMode
        {
            get { return m_interactionMode; }
            set
            {
                // Comparison is on the whole flag set, so toggling any single flag counts as a
                // change.
                if (m_interactionMode != value)
                {
                    m_interactionMode = value;
                    OnPropertyChanged(PropertyInteractionMode);

                    // Edit-range handles are rebuilt from scratch on every mode change; clearing
                    // first ensures that turning EditRange off removes existing handles rather
                    // than leaving stale ones.
                    EditRangeData.Clear();
                    if ((m_interactionMode & RadialNumericPointerInteractionModes.EditRange) == RadialNumericPointerInteractionModes.EditRange)
                        RadialScale.UpdateEditRangeData(EditRangeData);
                }
            }
        }
		#endregion //Behavior Category

		#region Scale Category

        /// <nodoc />
		/// <summary>
		/// Gets or sets the scale arc.
		/// </summary>
        /// <value>
        /// An <see cref="Arc"/> value.
        /// </value>
        public Arc ScaleArc
        {
            // Stored on the scale rather than on this element, so scale property events for the
            // arc reach listeners through OnScalePropertyChanged.
            get { return RadialScale.Arc; }
            set { RadialScale.Arc = value; }
        }

		#endregion //Scale Category
        #endregion

        #region internal Properties
        /// <nodoc />
        protected RadialNumericPointerHitTestInfo HitTestInfo
        {
            // Read-only view of the area recorded by the last HitTestInternal call; all cursor and
            // activation decisions depend on that call having run first for the same point.
            get { return m_hitTestInfo; }
        }

        /// <nodoc />
        public int ScaleBaseLineWidthInternal
        {
            // Effective baseline thickness used in radius arithmetic; GetRecommendedScaleRadius
            // overwrites it with a value clamped to the scale radius.
            get { return RadialScale.BaseLineWidthInternal; }
            set { RadialScale.BaseLineWidthInternal = value; }
        }

        /// <nodoc />
        public PointerLengthMode PointerLengthMode
        {
            get { return m_pointerLengthMode; }
            set
            {
                // Changing the mode immediately recomputes PointerLength from the radii already
                // stored on the scale, so the new length is only accurate if a Layout has run.
                if (m_pointerLengthMode != value)
                {
                    m_pointerLengthMode = value;
                    PointerLength = GetPointerLength();
                    OnPropertyChanged(PropertyPointerLengthMode);
                    OnAppearanceChanged();
                }
            }
        }

        /// <nodoc />
        public float DialRadius
        {
            get { return m_dialRadius; }
            // Plain storage with no notification; Layout overwrites it with the style's valid dial
            // radius every time it runs.
            set { m_dialRadius = value; }
        }

        /// <nodoc />
        public float PointerLength
        {
            get { return m_pointerLength; }
            set { m_pointerLength = value; }
        }
        #endregion

        #region public methods
        /// <nodoc />
        public override bool ShouldSerializeValue(object propertyKey)
        {
            // Each known key reports true only when the current value differs from its default, so
            // designers persist just the changed properties; any other key is deferred to the base
            // class.
            if (propertyKey == PropertyDialColor)
            {
                return DialColor != DefaultRadialDialColor;
            }
            else if (propertyKey == PropertySpindleColor)
            {
                return SpindleColor != DefaultRadialSpindleColor;
            }
            else if (propertyKey == PropertySpindleVisible)
            {
                // The default for SpindleVisible is true, so a value of false is the only one
                // worth saving.
                return !SpindleVisible;
            }
            else if (propertyKey == PropertyInteractionMode)
            {
                return InteractionMode != DefaultRadialInteractionMode;
            }
            else if (propertyKey == PropertyScaleArc)
            {
                // Arc is compared with Equals, so a value-equal arc assigned from elsewhere is
                // still treated as default.
                return !ScaleArc.Equals(DefaultRadialScaleArc);
            }
            else if (propertyKey == PropertyPointerLengthMode)
            {
                return PointerLengthMode != DefaultPointerLengthMode;
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <nodoc />
        public override void ResetValue(object propertyKey)
        {
            // Resets go through the public setters rather than the fields, so repaint requests,
            // change notifications and edit-range rebuilding still happen.
            if (propertyKey == PropertyDialColor)
            {
                DialColor = DefaultRadialDialColor;
                return;
            }
            else if (propertyKey == PropertySpindleColor)
            {
                SpindleColor = DefaultRadialSpindleColor;
                return;
            }
            else if (propertyKey == PropertySpindleVisible)
            {
                SpindleVisible = DefaultRadialSpindleVisible;
                return;
            }
            else if (propertyKey == PropertyInteractionMode)
            {
                InteractionMode = DefaultRadialInteractionMode;
                return;
            }
            else if (propertyKey == PropertyScaleArc)
            {
                ScaleArc = DefaultRadialScaleArc;
                return;
            }
            else if (propertyKey == PropertyPointerLengthMode)
            {
                PointerLengthMode = DefaultPointerLengthMode;
                return;
            }
            base.ResetValue(propertyKey);
        }
        #endregion

        #region Protected methods
        /// <nodoc />
        protected override void OnScalePropertyChanged(object sender, Restricted.PropertyChangedEventArgs e)
        {
            // Events from any sender other than the radial scale are dropped here, neither
            // forwarded nor passed to the base handler.
            if (sender == RadialScale)
            {
                PropertyKey propertyKey = e.PropertyKey;
                // Arc, baseline width and pointer length mode are re-raised under the same key as
                // if this element owned them; other scale changes are handled by the base class.
                if (propertyKey == PropertyScaleArc
                    || propertyKey == PropertyScaleBaseLineWidth
                    || propertyKey == PropertyPointerLengthMode)
                {
                    OnPropertyChanged(propertyKey);
                }
                else
                {
                    base.OnScalePropertyChanged(sender, e);
                }
            }
        }
        #endregion

        #region internal mehtods
        /// <nodoc />
        internal float GetPointerLength()
        {
            // Far reaches the outer control radius; otherwise the pointer stops where the ticks
            // begin: the inner radius when ticks sit outside the arc, the baseline radius when
            // they sit inside.
            if (PointerLengthMode == PointerLengthMode.Far)
                return RadialScale.ControlRadius;
            else if (RadialScale.IsTickOutsideArc)
                return RadialScale.ScaleInnerRadius;
            else
                return RadialScale.ScaleBaseRadius;
        }
        /// <nodoc />
        public RadialNumericPointerHitTestInfo HitTest(int x, int y)
        {
            // Unlike HitTestInternal, this query does not store its result, so it leaves cursor
            // and drag state untouched.
            return RadialStyle.HitTest(
                RadialNumericPointer,
                Bounds,
                x, y);
        }
        /// <nodoc />
        internal override void Layout(LayoutArgs layoutArgs)
        {
            // Base layout runs first so Bounds reflects the new layout before any radius is
            // derived from it.
            base.Layout(layoutArgs);

            IRadialNumericPointer radialNumericPointer = RadialNumericPointer;
            Graphics g = layoutArgs.Graphics;

            // Tick label sizes are measured before the spindle point and radii are asked for; the
            // style's radius calculations read those measurements through the pointer.
            RadialScale.FindLargestWidthAndHeight(layoutArgs);
            RadialScale.SpindlePoint = RadialStyle.GetSpindlePoint(radialNumericPointer, g, Bounds);

            float scaleRadius = RadialNumericPointerStyle.GetValidScaleRadius(radialNumericPointer, g, Bounds);
            float dialRadius = RadialNumericPointerStyle.GetValidDialRadius(radialNumericPointer, g, Bounds);

            // Order matters: the control radius, inner radius and pointer length below are all
            // derived from the base radius set here, and the scale's own Layout then uses all of
            // them.
            RadialScale.ScaleBaseRadius = GetScaleBaseRadius(scaleRadius);
            RadialScale.ControlRadius = GetRadialControlRadius(RadialScale);
            DialRadius = dialRadius;

            SetScaleInnerRadius();

            PointerLength = GetPointerLength();
            RadialScale.Layout(layoutArgs);

            // Edit-range handles depend on the freshly laid out geometry, so they are rebuilt
            // after every layout when EditRange mode is on.
            EditRangeData.Clear();
            if ((m_interactionMode & RadialNumericPointerInteractionModes.EditRange) == RadialNumericPointerInteractionModes.EditRange)
                RadialScale.UpdateEditRangeData(EditRangeData);
        }

        /// <summary>
        /// When ticks sit outside, only the baseline is removed from the base radius; when they sit
        /// inside, the full tick thickness is. For example, a base radius of 50 with thickness 12
        /// gives 38, while a thickness of 60 gives -10, which is clamped to 1.
        /// </summary>
        private void SetScaleInnerRadius()
        {
            float innerScaleRadius = 0f;
            if (RadialScale.IsTickOutsideArc)
            {
                innerScaleRadius = RadialScale.ScaleBaseRadius - RadialScale.BaseLineWidthInternal;
            }
            else
            {
                innerScaleRadius = RadialScale.ScaleBaseRadius - RadialScale.GetScaleThickness();
            }
            // The clamp keeps the inner radius positive on tiny controls so later drawing and
            // pointer length never use zero or negative sizes.
            if (innerScaleRadius < 1F)
            {
                innerScaleRadius = 1F;
            }
            RadialScale.ScaleInnerRadius = innerScaleRadius;
        }

        /// <summary>
        /// With a visible baseline and ticks inside, the baseline is drawn outside the base radius,
        /// so the control extends by its width; for example base 80 plus width 4 gives 84.
        /// Otherwise the base radius is the control edge.
        /// </summary>
        private float GetRadialControlRadius(RadialScaleElement scale)
        {
            float controlRadius = scale.ScaleBaseRadius;
            if (scale.BaseLineVisible && !scale.IsTickOutsideArc)
            {
                controlRadius = scale.ScaleBaseRadius + scale.BaseLineWidthInternal;
            }
            return controlRadius;
        }

        /// <nodoc />
        internal virtual float GetScaleBaseRadius(float radius)
        {
            // With ticks inside, the baseline is reserved inside the style's radius; with ticks
            // outside it is added beyond it. For example, radius 100 and baseline width 3 gives 97
            // or 103 respectively, and a hidden baseline leaves 100; results below 1 become 1.
            if (ScaleBaseLineVisible && !RadialScale.IsTickOutsideArc)
            {
                radius = radius - ScaleBaseLineWidthInternal;
            }
            else if (ScaleBaseLineVisible)
            {
                radius = radius + ScaleBaseLineWidthInternal;
            }
            if (radius < 1F)
            {
                radius = 1F;
            }
            return radius;
        }
        /// <nodoc />
        public float GetScaleThickness()
        {
            // Direct passthrough to the scale, using whatever style and layout are current at the
            // time of the call.
            return RadialScale.GetScaleThickness();
        }

        /// <nodoc />
        public float GetScaleThicknessWithBaseLine()
        {
            return RadialScale.GetScaleThicknessWithBaseLine();
        }

        /// <nodoc />
        public void MapValue(NumericPointerStyle style, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
        {
            // The style is swapped and laid out against the given bounds so the mapping reflects
            // that style, then both are reverted; every helper below follows this same bracket.
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Produces the pointer's start and end points for a value within the temporarily
            // applied layout.
            RadialScale.MapValue(value, out pointerStart, out pointerEnd);

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);
        }

        /// <nodoc />
        public double InverseMapValue(NumericPointerStyle style, Rectangle bounds, float x, float y)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Converts a client point back to a scale value under the temporary style;
            // CalculateSweepAngleImpl uses the style's own inverse map rather than this wrapper.
            double result = RadialScale.InverseMapValue(x, y);

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public void DrawScale(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Draws using the element's Bounds while the temporary style is applied.
            RadialScale.DrawScale(graphics, Bounds);

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);
        }

        /// <nodoc />
        public PointF GetRecommendedSpindlePoint(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Recomputes the spindle point for the temporary style, whereas GetCachedSpindlePoint
            // only returns the point stored by the last Layout.
            PointF result = RadialScale.GetSpindlePoint(Bounds);

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public PointF GetCachedSpindlePoint(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Reads the point written by Layout; no recalculation happens here.
            PointF result = RadialScale.SpindlePoint;

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public float GetRecommendedScaleRadius(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Starts from the radius the scale computes for Bounds under the temporary style.
            float recommendedRadius = RadialScale.GetRadius(Bounds);
            float result = recommendedRadius;

            // Writes the clamped baseline width onto the scale as a side effect, and the following
            // subtraction uses that written value.
            RadialScale.BaseLineWidthInternal = CalculatePreferredBaseLineWidth(RadialScale.BaseLineWidth, recommendedRadius);

            // With ticks outside and a visible baseline, the baseline occupies the outer ring, so
            // it is subtracted; for example 60 with width 4 gives 56, and anything at or below 1
            // becomes 1.
            if (RadialScale.IsTickOutsideArc && ScaleBaseLineVisible)
            {
                result -= RadialScale.BaseLineWidthInternal;
                if (result <= 1f)
                {
                    result = 1f;
                }
            }

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public float GetRecommendedScaleRadiusWithPointerLengthMode(NumericPointerStyle style, Rectangle bounds)
        {
            // Adjusts the recommended radius for the pointer length mode: Far with ticks outside
            // gives the baseline back, and Near with ticks inside removes it; for example 56
            // becomes 60 in the first case and 52 in the second when the width is 4.
            float scaleRadius = GetRecommendedScaleRadius(style, bounds);

            if (RadialScale.BaseLineVisible &&
                PointerLengthMode == PointerLengthMode.Far &&
                RadialScale.IsTickOutsideArc)
                scaleRadius += RadialScale.BaseLineWidthInternal;
            else if (RadialScale.BaseLineVisible &&
                PointerLengthMode == PointerLengthMode.Near &&
                !RadialScale.IsTickOutsideArc)
            {
                scaleRadius -= RadialScale.BaseLineWidthInternal;
                if (scaleRadius < 1f)
                    scaleRadius = 1f;
            }

            return scaleRadius;
        }
        
        /// <nodoc />
        protected virtual int CalculatePreferredBaseLineWidth(int baseLineWidth, float radius)
        {
            // Caps the baseline at the radius and keeps it at least one pixel; for example width 5
            // with radius 3.7 gives 3, and radius 0.4 truncates to 0, which is raised to 1.
            int result = baseLineWidth;
            if (radius < baseLineWidth)
            {
                result = (int)radius;
            }
            if (result < 1)
            {
                result = 1;
            }
            return result;
        }

        /// <nodoc />
        public float GetCachedScaleRadius(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Returns the base radius stored by the last Layout, not one derived for the given
            // bounds.
            float result = RadialScale.ScaleBaseRadius;

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public float GetCachedDialRadius(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Reads the dial radius stored by the last Layout; this element does not recompute it
            // here.
            float result = DialRadius;

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public float GetCachedPointerLength(NumericPointerStyle style, Rectangle bounds)
        {
            NumericPointerStyle oldStyle = SetStyle(style);
            bool oldInLayout = LayoutStyle(oldStyle, bounds);

            // Reads the pointer length stored by the last Layout or PointerLengthMode change.
            float result = PointerLength;

            RevertSetStyle(oldStyle);
            RevertLayoutStyle(oldInLayout);

            return result;
        }

        /// <nodoc />
        public SpindlePointLocation GetSpindlePointLocation()
        {
            // Passthrough to the scale; which location is reported depends on the scale's own
            // state.
            return RadialScale.GetSpindlePointLocation();
        }

        /// <nodoc />
        public float GetRadiusFromSpindlePoint(Rectangle bounds, PointF spindlePoint, SpindlePointLocation location)
        {
            // Passthrough that lets callers compute a radius from an arbitrary spindle point and
            // location.
            return RadialScale.GetRadiusFromSpindlePoint(bounds, spindlePoint, location);
        }
        #endregion

        #region Mouse and Keyboard

        #region probing methods

        /// <summary>
        /// Determines whether the radialNumericPointer element gets mouse events at the specified coordinates.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <returns>
        /// <b>true</b> if the point is on hit area; otherwise, <b>false</b>.
        /// </returns>
        protected override bool HitTestInternal(int x, int y)
        {
            // Stores the hit area so that the later cursor, activation and drag calls can branch
            // on it without hit testing again.
            m_hitTestInfo = RadialStyle.HitTest(RadialNumericPointer, Bounds, x, y);
            // A hit on the min or max label also counts as a hit even when the style reports None,
            // though the stored hit area stays None in that case.
            return m_hitTestInfo != RadialNumericPointerHitTestInfo.None ||
                NumericPointerStyle.IsMinOrMaxLabel(RadialNumericPointer.GetService(typeof(Restricted.RadialNumericPointerManager)) as Restricted.RadialNumericPointerManager, x, y);
        }

        /// <summary>
        /// Sets a cursor when a mouse exists.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <returns>
        /// <b>true</b> the caller should return with no further actions;
        /// otherwise, <b>false</b>, it can continue to set other cursors.
        /// </returns>
        protected override bool SetHitCursor(int x, int y)
        {
            // Edit-range cursors take priority; the drag and snap checks run only when no
            // edit-range cursor was set.
            bool result = false;

            if ((InteractionMode & RadialNumericPointerInteractionModes.EditRange)
                    == RadialNumericPointerInteractionModes.EditRange)
            {
                result = SetEditRangeCursor(x, y);
            }

            if (!result)
            {
                // Each branch matches one exact combination of the Drag, Snap and Wrap flags; Wrap
                // is ignored when only Drag is set, and if neither Drag nor Snap is set no branch
                // runs and the method returns false.
                if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        != RadialNumericPointerInteractionModes.SnapPointer)
                {
                    result = SetHitCursorOnDrag();
                }
                else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        != RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        != RadialNumericPointerInteractionModes.WrapPointer)
                {
                    result = SetHitCursorOnSnap();
                }
                else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        != RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        == RadialNumericPointerInteractionModes.WrapPointer)
                {
                    result = SetHitCursorOnSnapWrap();
                }
                else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        != RadialNumericPointerInteractionModes.WrapPointer)
                {
                    // Short-circuit order means the drag cursor wins when the mouse is over the
                    // pointer itself, and the snap cursor is tried only elsewhere.
                    result = SetHitCursorOnDrag() || SetHitCursorOnSnap();
                }
                else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        == RadialNumericPointerInteractionModes.WrapPointer)
                {
                    result = SetHitCursorOnDrag() || SetHitCursorOnSnap() || SetHitCursorOnSnapWrap();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets recommended cursor when drag mode is supported.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected override bool SetHitCursorOnDrag()
        {
            // Drag is only offered when the mouse is on the pointer needle itself.
            return HitTestInfo == RadialNumericPointerHitTestInfo.Pointer && SetDragCursor();
        }

        /// <summary>
        /// Gets recommended cursor when snap mode is supported.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected override bool SetHitCursorOnSnap()
        {
            // Snap is offered over the scale area or the dial, but not over the outer scale area,
            // which is reserved for wrap mode.
            return (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial) && SetSnapCursor();
        }

        /// <summary>
        /// Gets recommended cursor when snap and wrap modes are supported.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected virtual bool SetHitCursorOnSnapWrap()
        {
            // Wrap mode also accepts the outer scale area, so the user can snap from outside the
            // tick ring.
            return (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial) &&
                SetSnapCursor();
        }

        /// <summary>
        /// Called when the mouse or keyboard is pressed.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void OnActivated(int x, int y)
        {
            // The branch structure mirrors SetHitCursor, so cursor choice and activation behaviour
            // use the same flag combinations.
            if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                    == RadialNumericPointerInteractionModes.DragPointer &&
                (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                    != RadialNumericPointerInteractionModes.SnapPointer)
            {
                SetCursorOnDragActivated();
                OnDragActivated(x, y);
            }
            // OnSnap
            else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        != RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        != RadialNumericPointerInteractionModes.WrapPointer)
            {
                SetCursorOnSnapActivated();
                OnSnapActivated(x, y);
            }
            // OnSnapWrap
            else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        != RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        == RadialNumericPointerInteractionModes.WrapPointer)
            {
                SetCursorOnSnapWrapActivated();
                OnSnapWrapActivated(x, y);
            }
            // OnSnap, later OnDragOnSnap
            else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        != RadialNumericPointerInteractionModes.WrapPointer)
            {
                // In combined modes the pointer is first snapped to the click, then the hit test
                // is repeated because the pointer now lies under the mouse, so the drag start
                // below records angles against the moved pointer.
                SetCursorOnSnapActivated();
                OnSnapActivated(x, y);
                HitTestInternal(x, y);
                SetCursorOnDragActivated();
                OnDragActivatedOnSnap(x, y);
            }
            // OnSnapWrap, later OnDragOnSnapWrap
            else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)
                        == RadialNumericPointerInteractionModes.WrapPointer)
            {
                SetCursorOnSnapWrapActivated();
                OnSnapWrapActivated(x, y);
                HitTestInternal(x, y);
                SetCursorOnDragActivated();
                OnDragActivatedOnSnapWrap(x, y);
            }
        }

        /// <summary>
        /// Gets recommended cursor when drag mode is activated.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected override bool SetCursorOnDragActivated()
        {
            // Returns false without changing the cursor when the hit area is not the pointer.
            return HitTestInfo == RadialNumericPointerHitTestInfo.Pointer &&
                SetDragActiveCursor();
        }

        /// <summary>
        /// Gets recommended cursor when snap mode is activated.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected override bool SetCursorOnSnapActivated()
        {
            return (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial) &&
                SetSnapActiveCursor();
        }

        /// <summary>
        /// Gets recommended cursor when snap and wrap modes are activated.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the cursor should be changed; otherwise, <b>false</b>.
        /// </returns>
        protected virtual bool SetCursorOnSnapWrapActivated()
        {
            return (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial) &&
                SetSnapActiveCursor();
        }

        /// <summary>
        /// Called when drag mode is activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void OnDragActivated(int x, int y)
        {
            // A drag can only begin on the pointer itself in pure drag mode; any other hit area is
            // ignored.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
            {
                DoDragActivated(x, y);
            }
        }

        /// <summary>
        /// Called to do drag activated action.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void DoDragActivated(int x, int y)
        {
            // Nothing is recorded when no graphics service is available, leaving the angles at
            // NaN, so later drag moves produce no usable angle.
            IGraphicsCreationService graphicsCreationService =
                this.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
            if (graphicsCreationService != null)
            {
                PointF centerPoint = PointF.Empty;
                PointF pointerStart, pointerEnd;
                using (Graphics graphics = graphicsCreationService.CreateGraphics())
                {
                    centerPoint = RadialStyle.GetSpindlePoint(RadialNumericPointer, graphics, Bounds);
                }

                // Anchors the drag at the mouse angle around the spindle; CalculateDragNewAngle
                // measures each later mouse position relative to this.
                m_dragAngleStart = DrawUtility.GetAngleAt(centerPoint, new PointF(x, y));

                // The pointer's tip is mapped from the current value so its angle can be expressed
                // in the arc's own angle range.
                RadialStyle.MapValue(RadialNumericPointer, Bounds, Value, out pointerStart, out pointerEnd);
                // Becomes the base angle to which drag offsets are added; it starts equal to the
                // current drag angle because no movement has happened yet.
                m_snapActiveAngle = CalculateNewAngle(centerPoint, pointerEnd);
                m_dragAngleNew = m_snapActiveAngle;
            }
        }

        /// <summary>
        /// Called when snap mode is activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void OnSnapActivated(int x, int y)
        {
            // Clicking the scale area or dial moves the pointer straight to that point.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial)
            {
                DoSnapPointer(x, y);
            }
        }

        /// <summary>
        /// Called when snap and wrap modes are activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected virtual void OnSnapWrapActivated(int x, int y)
        {
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial)
            {
                DoSnapPointer(x, y);
            }
        }

        /// <summary>
        /// Called when drag mode is activated again when snap mode is activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void OnDragActivatedOnSnap(int x, int y)
        {
            // After a snap the pointer sits under the mouse, so the pointer area joins the scale
            // and dial as valid places to begin dragging.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
            {
                DoDragActivated(x, y);
            }
        }

        /// <summary>
        /// Called when drag mode is activated again when snap and wrap modes are activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected virtual void OnDragActivatedOnSnapWrap(int x, int y)
        {
            // Same as OnDragActivatedOnSnap, with the outer scale area added for wrap mode.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
            {
                DoDragActivated(x, y);
            }
        }

        /// <summary>
        /// Snap pointer to the point.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void SnapPointer(int x, int y)
        {
            // Unlike OnSnapWrapActivated, this does not accept the outer scale area.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea
                || HitTestInfo == RadialNumericPointerHitTestInfo.Dial)
            {
                DoSnapPointer(x, y);
            }
        }

        /// <summary>
        /// Called when drag activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void OnActiveMove(int x, int y)
        {
            // With Drag set and Snap clear, only a grab on the pointer moves it; with both set,
            // the wider DragPointerOnSnap acceptance applies. Without Drag, mouse moves change
            // nothing here.
            if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        != RadialNumericPointerInteractionModes.SnapPointer)
            {
                DragPointer(x, y);
            }
            else if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                        == RadialNumericPointerInteractionModes.DragPointer &&
                    (InteractionMode & RadialNumericPointerInteractionModes.SnapPointer)
                        == RadialNumericPointerInteractionModes.SnapPointer)
            {
                DragPointerOnSnap(x, y);
            }
        }

        /// <summary>
        /// Called when drag activated only.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void DragPointer(int x, int y)
        {
            // The hit area is the one recorded at activation, so the drag continues even when the
            // mouse later leaves the pointer.
            if (HitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
            {
                DoDragPointer(x, y);
            }
        }

        /// <summary>
        /// Called when snap activated.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void DragPointerOnSnap(int x, int y)
        {
            if (HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Dial ||
                HitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
            {
                DoDragPointer(x, y);
            }
        }

        /// <summary>
        /// Called to do drag action.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        protected override void DoDragPointer(int x, int y)
        {
            // In wrap mode the value follows the full drag angle with no arc limits; the angle is
            // projected onto the scale circle and mapped back, letting the style decide how angles
            // beyond the arc map to values.
            if ((InteractionMode & RadialNumericPointerInteractionModes.WrapPointer)== RadialNumericPointerInteractionModes.WrapPointer)
            {
                m_snapOffsetAngle = CalculateDragNewAngle(x, y);
                m_dragAngleNew = m_snapActiveAngle + m_snapOffsetAngle;

                SetValue(CalculateSweepAngleImpl(m_dragAngleNew), Action.ByMouse);
            }
            else
            {
                // Without wrap the drag is confined to the arc: moves inside it update the value,
                // and moves past an end keep the pointer pinned until the mouse comes back.
                float startAngle = ScaleArc.StartAngle;
                float endAngle = ScaleArc.StartAngle + ScaleArc.SweepAngle;
                double oldDragAngleStart = CalculateDragNewAngle(x, y);
                // Despite its name, this returns true when the current angle is still inside the
                // arc, so the normal update path runs.
                if (IsMinDragOrMaxDragAngle(m_dragAngleNew))
                {
                    m_snapOffsetAngle = oldDragAngleStart;
                    m_dragAngleNew = m_snapActiveAngle + m_snapOffsetAngle;

                    // CalculateValueWithAngle clamps angles past either end to Range.Minimum or
                    // Range.Maximum, so overshooting during a move pins the value at the limit.
                    SetValue(CalculateValueWithAngle(m_dragAngleNew), Action.ByMouse);

                    // The anchor only advances while the new angle stays inside the arc; once it
                    // leaves, the anchor stays where it was and the branches below take over.
                    if (!IsMinDragOrMaxDragAngle(m_dragAngleNew))
                    {
                        m_snapActiveAngle = m_dragAngleNew;
                    }
                }
                else if (ScaleArc.SweepAngle < 0)
                {
                    // For a negative sweep, an angle above the start is past the minimum and one
                    // below the end is past the maximum; reversing the mouse direction there
                    // re-anchors the drag through the intersect calculation, and otherwise only
                    // the offset is tracked while the pointer stays put.
                    if (m_dragAngleNew > startAngle && oldDragAngleStart < m_snapOffsetAngle
                        || m_dragAngleNew < endAngle && oldDragAngleStart > m_snapOffsetAngle)
                    {
                        CalculationOnIntersectMinimumOrMaximumWithArc(oldDragAngleStart);
                    }
                    else
                    {
                        m_snapOffsetAngle = oldDragAngleStart;
                    }
                }
                else if (ScaleArc.SweepAngle >= 0)
                {
                    // Same test as the negative-sweep branch with the comparisons reversed for an
                    // arc that increases from start to end.
                    if (m_dragAngleNew < startAngle && oldDragAngleStart > m_snapOffsetAngle
                        || m_dragAngleNew > endAngle && oldDragAngleStart < m_snapOffsetAngle)
                    {
                        CalculationOnIntersectMinimumOrMaximumWithArc(oldDragAngleStart);
                    }
                    else
                    {
                        m_snapOffsetAngle = oldDragAngleStart;
                    }
                }
            }
        }

        /// <summary>
        /// Reset interaction parameters.
        /// </summary>
        protected override void ResetInteraction()
        {
            // Restores exactly the constructor's interaction defaults so the next hit test and
            // activation start from a clean state.
            m_hitTestInfo = RadialNumericPointerHitTestInfo.None;
            m_dragAngleStart = double.NaN;
            m_snapOffsetAngle = 0.0;
            m_snapActiveAngle = double.NaN;
            m_dragAngleNew = double.NaN;
        }

        /// <summary>
        /// Process keydown.
        /// </summary>
        /// <param name="keyCode"></param>
        public override void OnKeyDown(Keys keyCode)
        {
            // Keyboard stepping is only enabled in DragPointer mode; Snap or Wrap alone ignore key
            // presses.
            if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                == RadialNumericPointerInteractionModes.DragPointer)
            {
                // Down and Left step toward the previous value; Up and Right step toward the next,
                // whichever way the arc sweeps.
                if (keyCode == Keys.Down || keyCode == Keys.Left)
                {
                    SetValue(GetPreviousValue(), Action.ByKeyboard);
                }
                else if (keyCode == Keys.Up || keyCode == Keys.Right)
                {
                    SetValue(GetNextValue(), Action.ByKeyboard);
                }
            }
        }

        /// <summary>
        /// Process mousewheel.
        /// </summary>
        /// <param name="delta">The number of ticks to roll.</param>
        /// <param name="x">The x-coordinate of the mouse in client coordinates.</param>
        /// <param name="y">The y-coordinate of the mouse in client coordinates.</param>
        public override void OnMouseWheel(int x, int y, int delta)
        {
            if ((InteractionMode & RadialNumericPointerInteractionModes.DragPointer)
                    == RadialNumericPointerInteractionModes.DragPointer)
            {
                // Each unit of delta is one value step, for example delta 3 gives three
                // GetNextValue calls and delta -2 gives two GetPreviousValue calls; the cursor is
                // refreshed afterwards because the pointer may have moved under the mouse.
                if (delta > 0)
                {
                    for (int i = 0; i < delta; i++)
                    {
                        SetValue(GetNextValue(), Action.ByMouse);
                    }
                    OnHitCursorChanged(x, y);
                }
                else if (delta < 0)
                {
                    for (int i = 0; i > delta; i--)
                    {
                        SetValue(GetPreviousValue(), Action.ByMouse);
                    }
                    OnHitCursorChanged(x, y);
                }
            }
        }
        #endregion

        #region helper methods

        /// <summary>
        /// Returns true when the angle lies inside the arc, inclusive at both ends. With the
        /// default arc (start 240, end -60), 100 returns true and 250 returns false.
        /// </summary>
        private bool IsMinDragOrMaxDragAngle(double dragAngle)
        {
            float startAngle = ScaleArc.StartAngle;
            float endAngle = ScaleArc.StartAngle + ScaleArc.SweepAngle;

            return
                ScaleArc.SweepAngle < 0
                    ? (startAngle >= dragAngle && dragAngle >= endAngle)
                    : (startAngle <= dragAngle && dragAngle <= endAngle);
        }

        /// <summary>
        /// Re-anchors a drag that had run past an end of the arc: the start angle moves to the
        /// normalized anchor, the offset is rebuilt from the old drag angle plus the gap between
        /// the previous start and the anchor, and the value is updated only if the resulting angle
        /// falls back inside the arc.
        /// </summary>
        private void CalculationOnIntersectMinimumOrMaximumWithArc(double oldDragAngle)
        {
            double oldSnapOffsetAngle = MathInternal.NormalizeAngle(m_snapActiveAngle);
            double offsetAngle = m_dragAngleStart - oldSnapOffsetAngle;
            double newDragAngleStart = oldDragAngle + offsetAngle;
            double newSnapOffsetAngle = MathInternal.NormalizeAngleWithPolarity(newDragAngleStart);

            m_dragAngleStart = oldSnapOffsetAngle;
            m_snapOffsetAngle = newSnapOffsetAngle;

            // Update value when the new angle on ranges
            if (IsMinDragOrMaxDragAngle(m_snapActiveAngle + m_snapOffsetAngle))
            {
                m_dragAngleNew = m_snapActiveAngle + m_snapOffsetAngle;
                SetValue(CalculateValueWithAngle(m_dragAngleNew), Action.ByMouse);
            }
        }

        /// <summary>
        /// Expresses the pointer's current angle in the arc's coordinate range, so it can be
        /// compared with the arc's start and end. The minimum and maximum values map straight to
        /// the arc ends, avoiding ambiguity at the 0/360 seam.
        /// </summary>
        private double CalculateNewAngle(PointF centerPoint, PointF pointerEnd)
        {
            double startAngle = ScaleArc.StartAngle;
            double endAngle = startAngle + ScaleArc.SweepAngle;
            double result = double.NaN;
            if (Value == Range.Minimum)
            {
                result = startAngle;
            }
            else if (Value == Range.Maximum)
            {
                result = endAngle;
            }
            else
            {
                double pointerAngle = DrawUtility.GetAngleAt(centerPoint, pointerEnd);
                // A measured angle may need shifting by a turn to land in the arc's range; for the
                // default arc (240 down to -60), a measured 300 falls outside, so its negative
                // equivalent is tried instead.
                if (ScaleArc.SweepAngle < 0)
                {
                    if (pointerAngle <= startAngle && pointerAngle >= endAngle)
                    {
                        result = pointerAngle;
                    }
                    else
                    {
                        double negativeAngle = MathInternal.NormalizeAngleNegative(pointerAngle);
                        if (negativeAngle <= startAngle && negativeAngle >= endAngle)
                        {
                            result = negativeAngle;
                        }
                    }
                }
                else if (pointerAngle >= startAngle && pointerAngle <= endAngle)
                {
                    result = pointerAngle;
                }
                else
                {
                    // For arcs that extend past 360, one extra turn is tried; if neither form
                    // fits, the result stays NaN.
                    double shiftedAngle = pointerAngle + 360d;
                    if (shiftedAngle >= startAngle && shiftedAngle <= endAngle)
                    {
                        result = shiftedAngle;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clamps angles outside the arc to the range ends and maps the rest through the scale.
        /// With the default arc (240 to -60), 250 gives Range.Minimum, -70 gives Range.Maximum, and
        /// 100 is mapped by CalculateSweepAngleImpl.
        /// </summary>
        private double CalculateValueWithAngle(double dragAngle)
        {
            double result;
            if (ScaleArc.SweepAngle < 0)
            {
                if (dragAngle > ScaleArc.StartAngle)
                {
                    result = Range.Minimum;
                }
                else if (dragAngle < ScaleArc.StartAngle + ScaleArc.SweepAngle)
                {
                    result = Range.Maximum;
                }
                else
                {
                    result = CalculateSweepAngleImpl(dragAngle);
                }
            }
            else
            {
                if (dragAngle < ScaleArc.StartAngle)
                {
                    result = Range.Minimum;
                }
                else if (dragAngle > ScaleArc.StartAngle + ScaleArc.SweepAngle)
                {
                    result = Range.Maximum;
                }
                else
                {
                    result = CalculateSweepAngleImpl(dragAngle);
                }
            }
            return result;
        }

        /// <summary>
        /// Turns an angle into a value by placing a point at that angle on the scale circle around
        /// the spindle and inverse mapping that point through the style; it returns NaN when no
        /// graphics service is available.
        /// </summary>
        private double CalculateSweepAngleImpl(double dragAngle)
        {
            double result = double.NaN;
            IGraphicsCreationService graphicsCreationService = this.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
            if (graphicsCreationService != null)
            {
                using (Graphics graphics = graphicsCreationService.CreateGraphics())
                {
                    PointF centerPoint =
                        RadialStyle.GetSpindlePoint(RadialNumericPointer, graphics, Bounds);
                    double radius = RadialNumericPointerStyle.GetValidScaleRadius(RadialNumericPointer, graphics, Bounds);
                    PointF newPoint = GraphicsInternal.GetEllipsePointAt(centerPoint, radius, MathInternal.ToRadians(dragAngle));
                    result = RadialStyle.InverseMapValue(RadialNumericPointer, Bounds, newPoint.X, newPoint.Y);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns how far the mouse has turned around the spindle since m_dragAngleStart, chosen
        /// so that it continues smoothly from the previous offset in m_snapOffsetAngle instead of
        /// jumping by a full turn at the 0/360 seam.
        /// </summary>
        private double CalculateDragNewAngle(int x, int y)
        {
            double newDragAngleStart = double.NaN;
            IGraphicsCreationService graphicsCreationService =
                this.GetService(typeof(IGraphicsCreationService)) as IGraphicsCreationService;
            if (graphicsCreationService != null)
            {
                PointF centerPoint = PointF.Empty;
                using (Graphics graphics = graphicsCreationService.CreateGraphics())
                {
                    centerPoint = RadialStyle.GetSpindlePoint(RadialNumericPointer, graphics, Bounds);
                }

                double dragAngle = DrawUtility.GetAngleAt(centerPoint, new PointF(x, y));

                double angleVariant1;
                double angleVariant2;
                // Builds the two candidate turns that differ by 360 degrees; for example a start
                // of 10 and a mouse angle of 350 give 340 and -20.
                if (dragAngle > m_dragAngleStart)
                {
                    angleVariant1 = dragAngle - m_dragAngleStart;
                    angleVariant2 = angleVariant1 - 360d;
                }
                else
                {
                    angleVariant2 = dragAngle - m_dragAngleStart;
                    angleVariant1 = angleVariant2 + 360d;
                }

                // Near the seam, the candidate whose magnitude is closest to the normalized
                // previous offset wins (here -20 when the offset was about -15); elsewhere the
                // sign of the previous offset decides.
                if (dragAngle >= 0 && dragAngle <= DefaultRadialLowerBoundAngle || dragAngle >= DefaultRadialUpperBoundAngle && dragAngle <= 360)
                {
                    double dragAngleNormalize = MathInternal.NormalizeAngleWithPolarity(m_snapOffsetAngle);
                    double distanceBetweenDragAngleVariant1 = Math.Abs(Math.Abs(dragAngleNormalize) - Math.Abs(angleVariant1));
                    double distanceBetweenDragAngleVariant2 = Math.Abs(Math.Abs(dragAngleNormalize) - Math.Abs(angleVariant2));

                    newDragAngleStart = distanceBetweenDragAngleVariant2 < distanceBetweenDragAngleVariant1
                        ? angleVariant2
                        : angleVariant1;
                }
                else
                {
                    newDragAngleStart = m_snapOffsetAngle > 0
                            ? angleVariant1
                            : angleVariant2;
                }

                // Determine new angle that it is the nearest to m_snapOffsetAngle 
                double another2;
                // A final pass compares the two normalized forms of the change from the previous
                // offset and keeps the one with the smaller magnitude, so each step stays the
                // short way round.
                double anotherAngle;
                if (newDragAngleStart > m_snapOffsetAngle)
                {
                    anotherAngle = MathInternal.NormalizeAngle(newDragAngleStart - m_snapOffsetAngle);
                    another2 = MathInternal.NormalizeAngleNegative(anotherAngle);
                }
                else if (newDragAngleStart < m_snapOffsetAngle)
                {
                    another2 = MathInternal.NormalizeAngleNegative(newDragAngleStart - m_snapOffsetAngle);
                    anotherAngle = MathInternal.NormalizeAngle(another2);
                }
                else
                {
                    anotherAngle = another2 = 0;
                }
                // Adds the shortest change to the previous offset, so the returned offset can
                // exceed plus or minus 360 over a long wrap drag.
                newDragAngleStart = m_snapOffsetAngle + (Math.Abs(another2) < Math.Abs(anotherAngle) ? another2 : anotherAngle);
                
            }
            return newDragAngleStart;
        }
        #endregion
        #endregion
    }
}
