/*
 * Holds the fill, interaction and scale settings of a linear numeric pointer and turns mouse,
 * keyboard and wheel input into value changes. Each input goes through the same sequence:
 * HitTestInternal asks the style which part of the pointer lies under a point and caches the
 * answer in hitTestInfo. SetHitCursor and OnActivated then read that cached answer, along with the
 * DragPointer, SnapPointer and EditRange flags of InteractionMode, to choose cursors and actions.
 * Drag activation records the offset between the mouse and the pointer tip, and later moves add
 * that offset before the point is mapped back to a value. Public mapping and drawing helpers
 * switch to a caller's style temporarily and restore it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class LinearNumericPointerElement : NumericPointerElement
    {
        public LinearNumericPointerElement(ILinearNumericPointer linearNumericPointer) : base(linearNumericPointer)
        {
            // Defaults go into the backing fields directly, so the change checks and notifications
            // in the property setters do not run. Only the scale's Position and Inverted go
            // through the scale element. The using block releases the event-lock scope even if an
            // assignment throws.
            using (GenericScope.CreateEventLockScope(this.Events))
            {
                fillMode = DEFAULT_FILL_MODE;
                fillColor = DEFAULT_FILL_COLOR;
                fillStyle = DEFAULT_FILL_STYLE;
                fillBackColor = DEFAULT_FILL_BACK_COLOR;
                fillBaseValue = DEFAULT_FILL_BASE_VALUE;
                interactionMode = DEFAULT_INTERACTION_MODE;
                LinearScale.Position = DEFAULT_POSITION;
                LinearScale.Inverted = DEFAULT_INVERTED;
                hitTestInfo = DEFAULT_HIT_TEST_INFO;
                horizontalShift = DEFAULT_SHIFT;
                verticalShift = DEFAULT_SHIFT;
            }
        }

        protected override ControlElement CreateClone()
        {
            // The clone is built with a null pointer reference. It receives its state from the
            // base clone machinery rather than from this constructor argument.
            return new LinearNumericPointerElement(null);
        }

        protected override ScaleElement CreateScale()
        {
            // Gives the base a linear scale, which the LinearScale property later recovers with an
            // "as" cast. If the scale were of another type, that cast would yield null.
            return new LinearScaleElement(this.Object);
        }

        private LinearScaleElement LinearScale
        {
            get
            {
                return this.Scale as LinearScaleElement;
            }
        }

        private LinearNumericPointerStyle LinearStyle
        {
            get
            {
                return this.Style as LinearNumericPointerStyle;
            }
        }

        private ILinearNumericPointer LinearNumericPointer
        {
            get
            {
                return this.NumericPointer as ILinearNumericPointer;
            }
        }

        /// <summary>
        /// This and the other fill setters below follow one pattern. An equal value does nothing. A
        /// different value first signals an appearance change for repainting, then raises the
        /// property-specific change event.
        /// </summary>
        public NumericFillMode FillMode
        {
            get { return fillMode; }
            set 
            {
                if (fillMode != value)
                {
                    fillMode = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyFillMode);
                }
            }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set
            {
                if (fillColor != value)
                {
                    fillColor = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyFillColor);
                }
            }
        }

        public FillStyle FillStyle
        {
            get { return fillStyle; }
            set
            {
                if (fillStyle != value)
                {
                    fillStyle = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyFillStyle);
                }
            }
        }

        public Color FillBackColor
        {
            get { return fillBackColor; }
            set
            {
                if (fillBackColor != value)
                {
                    fillBackColor = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyFillBackColor);
                }
            }
        }

        public double FillBaseValue
        {
            get { return fillBaseValue; }
            set
            {
                if (fillBaseValue != value)
                {
                    fillBaseValue = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(PropertyFillBaseValue);
                }
            }
        }

        /// <summary>
        /// Unlike the fill setters, this one raises no appearance change. It always discards the
        /// cached edit-range data, but it requests a new layout only when the new mode contains
        /// EditRange, because Layout is where that data is rebuilt.
        /// </summary>
        public LinearNumericPointerInteractionModes InteractionMode
        {
            get { return interactionMode; }
            set
            {
                if (interactionMode != value)
                {
                    interactionMode = value;
                    this.OnPropertyChanged(PropertyInteractionMode);
                    this.EditRangeData.Clear();
                    if ((interactionMode & LinearNumericPointerInteractionModes.EditRange) == LinearNumericPointerInteractionModes.EditRange)
                    {
                        OnLayoutChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Position and inversion live on the scale element, not here. Scale change events for them
        /// reach this element through OnScalePropertyChanged.
        /// </summary>
        public NumericScalePosition ScalePosition
        {
            get { return LinearScale.Position; }
            set { LinearScale.Position = value; }
        }

        public bool InvertedScale
        {
            get { return LinearScale.Inverted; }
            set { LinearScale.Inverted = value; }
        }

        protected LinearNumericPointerHitTestInfo HitTestInfo
        {
            get { return this.hitTestInfo; }
        }

        /// <summary>
        /// A property is serialized only when it differs from its default. Keys this class does not
        /// own fall through to the base.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyFillMode)
            {
                return FillMode != DEFAULT_FILL_MODE;
            }
            else if (propertyKey == PropertyFillColor)
            {
                return FillColor != DEFAULT_FILL_COLOR;
            }
            else if (propertyKey == PropertyFillStyle)
            {
                return FillStyle != DEFAULT_FILL_STYLE;
            }
            else if (propertyKey == PropertyFillBackColor)
            {
                return FillBackColor != DEFAULT_FILL_BACK_COLOR;
            }
            else if (propertyKey == PropertyFillBaseValue)
            {
                return FillBaseValue != DEFAULT_FILL_BASE_VALUE;
            }
            else if (propertyKey == PropertyInteractionMode)
            {
                return InteractionMode != DEFAULT_INTERACTION_MODE;
            }
            else if (propertyKey == PropertyScalePosition)
            {
                return ScalePosition != DEFAULT_POSITION;
            }
            else if (propertyKey == PropertyInvertedScale)
            {
                return InvertedScale != DEFAULT_INVERTED;
            }

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Defaults are restored through the public setters, so each reset raises the same change
        /// notifications as a user edit, and only when the value actually changes.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyFillMode)
            {
                FillMode = DEFAULT_FILL_MODE;
            }
            else if (propertyKey == PropertyFillColor)
            {
                FillColor = DEFAULT_FILL_COLOR;
            }
            else if (propertyKey == PropertyFillStyle)
            {
                FillStyle = DEFAULT_FILL_STYLE;
            }
            else if (propertyKey == PropertyFillBackColor)
            {
                FillBackColor = DEFAULT_FILL_BACK_COLOR;
            }
            else if (propertyKey == PropertyFillBaseValue)
            {
                FillBaseValue = DEFAULT_FILL_BASE_VALUE;
            }
            else if (propertyKey == PropertyInteractionMode)
            {
                InteractionMode = DEFAULT_INTERACTION_MODE;
            }
            else if (propertyKey == PropertyScalePosition)
            {
                ScalePosition = DEFAULT_POSITION;
            }
            else if (propertyKey == PropertyInvertedScale)
            {
                InvertedScale = DEFAULT_INVERTED;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }

        /// <summary>
        /// Events from any sender other than this element's own scale are ignored. Position and
        /// inversion changes are raised again under the same key objects, because
        /// PropertyScalePosition and PropertyInvertedScale are the scale's own keys. All other
        /// scale changes go to the base.
        /// </summary>
        protected override void OnScalePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == LinearScale)
            {
                PropertyKey key = e.PropertyKey;
                if (key == PropertyScalePosition || key == PropertyInvertedScale)
                {
                    OnPropertyChanged(key);
                }
                else
                {
                    base.OnScalePropertyChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Unlike HitTestInternal, this leaves the cached hitTestInfo untouched.
        /// </summary>
        public LinearNumericPointerHitTestInfo HitTest(int x, int y)
        {
            return LinearStyle.HitTest(this.LinearNumericPointer, this.Bounds, x, y);
        }

        /// <summary>
        /// Order matters here. The scale needs FillAreaBounds, taken from the style for the current
        /// Bounds, before its own Layout runs. Edit-range data is cleared on every layout and
        /// refilled from the scale only in EditRange mode.
        /// </summary>
        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            LinearScale.FillAreaBounds = LinearStyle.GetScaleReferenceBounds(this.LinearNumericPointer, layoutArgs.Graphics, this.Bounds);
            LinearScale.Layout(layoutArgs);
            this.EditRangeData.Clear();
            if ((interactionMode & LinearNumericPointerInteractionModes.EditRange) == LinearNumericPointerInteractionModes.EditRange)
            {
                LinearScale.UpdateEditRangeData(this.EditRangeData);
            }
        }

        public void CalculateScaleBounds(Graphics graphics, Rectangle fillAreaBounds, out Rectangle leftOrTopBounds, out Rectangle rightOrBottomBounds)
        {
            this.LinearScale.CalculateScaleBounds(graphics, fillAreaBounds, out leftOrTopBounds, out rightOrBottomBounds);
        }

        /// <summary>
        /// This and the helpers below share one pattern. SetStyle installs the caller's style and
        /// returns the previous one. LayoutStyle lays out for the given bounds and returns a flag.
        /// After the scale call, both are undone in reverse order using the saved values. If the
        /// scale call throws, neither is undone.
        /// </summary>
        public void MapValue(NumericPointerStyle style, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
        {
            NumericPointerStyle previousStyle = this.SetStyle(style);
            bool layoutStyle = this.LayoutStyle(previousStyle, bounds);
            LinearScale.MapValue(value, out pointerStart, out pointerEnd);
            this.RevertSetStyle(previousStyle);
            this.RevertLayoutStyle(layoutStyle);
        }

        public double InverseMapValue(NumericPointerStyle style, Rectangle bounds, float x, float y)
        {
            NumericPointerStyle previousStyle = this.SetStyle(style);
            bool layoutStyle = this.LayoutStyle(previousStyle, bounds);
            double value = LinearScale.InverseMapValue(x, y);
            this.RevertSetStyle(previousStyle);
            this.RevertLayoutStyle(layoutStyle);
            return value;
        }

        /// <summary>
        /// The scale is drawn against the element's Bounds after the temporary layout, not against
        /// the bounds argument itself.
        /// </summary>
        public void DrawScale(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
        {
            NumericPointerStyle previousStyle = this.SetStyle(style);
            bool layoutStyle = this.LayoutStyle(previousStyle, bounds);
            LinearScale.DrawScale(graphics, this.Bounds);
            this.RevertSetStyle(previousStyle);
            this.RevertLayoutStyle(layoutStyle);
        }

        public Rectangle GetScaleReferenceBounds(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
        {
            NumericPointerStyle previousStyle = this.SetStyle(style);
            bool layoutStyle = this.LayoutStyle(previousStyle, bounds);
            Rectangle rect = LinearScale.GetScaleReferenceBounds(graphics, this.Bounds);
            this.RevertSetStyle(previousStyle);
            this.RevertLayoutStyle(layoutStyle);
            return rect;
        }

        /// <summary>
        /// Unlike the two methods above, this passes the caller's bounds directly to the scale.
        /// </summary>
        public Rectangle GetScaleBounds(NumericPointerStyle style, Graphics graphics, Rectangle bounds, NumericScalePosition position)
        {
            NumericPointerStyle previousStyle = this.SetStyle(style);
            bool layoutStyle = this.LayoutStyle(previousStyle, bounds);
            Rectangle rect = LinearScale.GetScaleBounds(graphics, bounds, position);
            this.RevertSetStyle(previousStyle);
            this.RevertLayoutStyle(layoutStyle);
            return rect;
        }
        #region Interaction Related Methods

        /// <summary>
        /// Caches the hit part for the cursor and activation methods, which never hit-test on their
        /// own. The element also counts as hit over a minimum or maximum label when hitTestInfo is
        /// None. That label check uses the LinearNumericPointerManager service of the pointer.
        /// </summary>
        protected override bool HitTestInternal(int x, int y)
        {
            this.hitTestInfo = LinearStyle.HitTest(this.LinearNumericPointer, Bounds, x, y);
            return ((this.hitTestInfo != LinearNumericPointerHitTestInfo.None) ||
                NumericPointerStyle.IsMinOrMaxLabel(this.LinearNumericPointer.GetService(typeof(LinearNumericPointerManager)) as LinearNumericPointerManager, x, y));
        }
        /// <summary>
        /// EditRange cursors take priority. Drag and snap are tried only when no edit-range cursor
        /// was set. When both drag and snap are enabled, the drag cursor is tried first and the
        /// snap cursor is tried only if that fails. With neither flag, the result stays false.
        /// </summary>
        protected override bool SetHitCursor(int x, int y)
        {
            bool result=false;
            
            if ((interactionMode & LinearNumericPointerInteractionModes.EditRange) == LinearNumericPointerInteractionModes.EditRange)
            {
                result = SetEditRangeCursor(x, y);
            }

            if (!result)
            {
                if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
           (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) != LinearNumericPointerInteractionModes.SnapPointer)
                {
                    result = SetHitCursorOnDrag();
                }
                else if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) != LinearNumericPointerInteractionModes.DragPointer &&
                    (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) == LinearNumericPointerInteractionModes.SnapPointer)
                {
                    result = SetHitCursorOnSnap();
                }
                else if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
                    (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) == LinearNumericPointerInteractionModes.SnapPointer)
                {
                    result = (SetHitCursorOnDrag() || SetHitCursorOnSnap());
                }
             }
              return result;
        }

        /// <summary>
        /// A drag cursor is shown only over the pointer itself.
        /// </summary>
        protected override bool SetHitCursorOnDrag()
        {
            return (this.hitTestInfo == LinearNumericPointerHitTestInfo.Pointer && SetDragCursor());
        }

        /// <summary>
        /// A snap cursor is shown over the scale area, the fill or the fill background, that is,
        /// places where a click moves the pointer.
        /// </summary>
        protected override bool SetHitCursorOnSnap()
        {
            return ((this.hitTestInfo == LinearNumericPointerHitTestInfo.ScaleArea ||
                    this.hitTestInfo == LinearNumericPointerHitTestInfo.Fill ||
                    this.hitTestInfo == LinearNumericPointerHitTestInfo.FillBackground)
                    && SetSnapCursor());
        }

        /// <summary>
        /// With both modes enabled, a click first snaps the pointer to the clicked point. It then
        /// hit-tests again, so that hitTestInfo reflects where the pointer now is, and only then
        /// starts the drag. Without that second hit test, the drag step would still see the
        /// pre-snap hit, for example Fill instead of Pointer.
        /// </summary>
        protected override void OnActivated(int x, int y)
        {
            if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
                (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) != LinearNumericPointerInteractionModes.SnapPointer)
            {
                SetCursorOnDragActivated();
                OnDragActivated(x, y);
            }
            else if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) != LinearNumericPointerInteractionModes.DragPointer &&
                (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) == LinearNumericPointerInteractionModes.SnapPointer)
            {
                SetCursorOnSnapActivated();
                OnSnapActivated(x, y);
            }
            else if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
                (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) == LinearNumericPointerInteractionModes.SnapPointer)
            {
                SetCursorOnSnapActivated();
                OnSnapActivated(x, y);

                HitTestInternal(x, y);

                SetCursorOnDragActivated();
                OnDragActivatedOnSnap(x, y);
            }
        }

        protected override bool SetCursorOnDragActivated()
        {
            // Matches SetHitCursorOnDrag, but selects the active (pressed) drag cursor.
            return (this.hitTestInfo == LinearNumericPointerHitTestInfo.Pointer && SetDragActiveCursor());   
        }

        protected override bool SetCursorOnSnapActivated()
        {
            // Matches SetHitCursorOnSnap, but selects the active (pressed) snap cursor.
            return ((this.hitTestInfo == LinearNumericPointerHitTestInfo.ScaleArea ||
                    this.hitTestInfo == LinearNumericPointerHitTestInfo.Fill ||
                    this.hitTestInfo == LinearNumericPointerHitTestInfo.FillBackground) 
                    && SetSnapActiveCursor());   
        }
        
        protected override void OnDragActivated(int x, int y)
        {
            if (this.hitTestInfo == LinearNumericPointerHitTestInfo.Pointer)
            {
                DoDragActivated(x, y);
            }
        }

        /// <summary>
        /// Records how far the pointer tip is from the mouse so the pointer does not jump under the
        /// cursor when dragging starts. For example, a tip at (120, 40) clicked at (117, 42) gives
        /// shifts of 3 and -2. A later move to (150, 42) is then mapped as (153, 40).
        /// </summary>
        protected override void DoDragActivated(int x, int y)
        {
            PointF start, end;
            Style.MapValue(this.LinearNumericPointer, this.Bounds, this.Value, out start, out end);
            horizontalShift = end.X - x;
            verticalShift = end.Y - y;
        }

        /// <summary>
        /// Snapping on click uses the same hit areas as the snap cursor.
        /// </summary>
        protected override void OnSnapActivated(int x, int y)
        {
            if (this.hitTestInfo == LinearNumericPointerHitTestInfo.ScaleArea || this.hitTestInfo == LinearNumericPointerHitTestInfo.Fill || this.hitTestInfo == LinearNumericPointerHitTestInfo.FillBackground)
            {
                DoSnapPointer(x, y);
            }
        }

        /// <summary>
        /// Same hit areas as OnSnapActivated, for snapping outside the activation call.
        /// </summary>
        protected override void SnapPointer(int x, int y)
        {
            if ( this.hitTestInfo == LinearNumericPointerHitTestInfo.ScaleArea || this.hitTestInfo == LinearNumericPointerHitTestInfo.Fill || this.hitTestInfo == LinearNumericPointerHitTestInfo.FillBackground)
            {
                DoSnapPointer(x, y);
            }
        }
        /// <summary>
        /// Drag-only mode drags the pointer, and combined mode uses DragPointerOnSnap. Snap-only
        /// mode and a mode with neither flag do nothing on move, so the pointer moves only at the
        /// click.
        /// </summary>
        protected override void OnActiveMove(int x, int y)
        {
            if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
                (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) != LinearNumericPointerInteractionModes.SnapPointer)
            {
                DragPointer(x, y);
            }
            else if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer ||
                (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) != LinearNumericPointerInteractionModes.SnapPointer)
            {
                if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer &&
                    (interactionMode & LinearNumericPointerInteractionModes.SnapPointer) == LinearNumericPointerInteractionModes.SnapPointer)
                {
                    DragPointerOnSnap(x, y);
                }
            }

        }

        protected override void DragPointer(int x, int y)
        {
            if (this.hitTestInfo == LinearNumericPointerHitTestInfo.Pointer)
            {
                DoDragPointer(x, y);
            }
        }

        /// <summary>
        /// Combined mode also accepts hits on the scale area, fill and fill background, so a drag
        /// that began as a snap keeps moving the pointer.
        /// </summary>
        protected override void DragPointerOnSnap(int x, int y)
        {
            if ( this.hitTestInfo == LinearNumericPointerHitTestInfo.ScaleArea || this.hitTestInfo == LinearNumericPointerHitTestInfo.Fill ||
                    this.hitTestInfo == LinearNumericPointerHitTestInfo.FillBackground || this.hitTestInfo == LinearNumericPointerHitTestInfo.Pointer)
            {
                DoDragPointer(x, y);
            }
        }

        /// <summary>
        /// Adds the grab offset from DoDragActivated before mapping back to a value. With zero
        /// shifts, the value under the mouse point itself is used.
        /// </summary>
        protected override void DoDragPointer(int x, int y)
        {
            SetValue(Style.InverseMapValue(this.LinearNumericPointer, this.Bounds, x + horizontalShift, y + verticalShift), Action.ByMouse);
        }

        /// <summary>
        /// Clears the cached hit and the grab offset so the next interaction starts from None and
        /// zero shifts.
        /// </summary>
        protected override void ResetInteraction() 
        {
            hitTestInfo = LinearNumericPointerHitTestInfo.None;
            horizontalShift = 0;
            verticalShift = 0;
        }

        /// <summary>
        /// Keys change the value only when DragPointer is enabled. Down and Left step to the
        /// previous value, Up and Right step to the next one, and any other key is ignored.
        /// </summary>
        public override void OnKeyDown(Keys keyCode)
        {
            if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer)
            {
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
        /// Steps once per unit of delta, calling SetValue each time. A delta of 3 gives three
        /// next-value steps, and -2 gives two previous-value steps. The cursor is refreshed
        /// afterwards, and a delta of zero changes nothing.
        /// </summary>
        public override void OnMouseWheel(int x, int y, int delta)
        {
            if ((interactionMode & LinearNumericPointerInteractionModes.DragPointer) == LinearNumericPointerInteractionModes.DragPointer)
            {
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

        #region Member Variables

        /// <summary>
        /// Keys identify each property in change events and in ShouldSerializeValue and ResetValue.
        /// The last two reuse the scale's keys, so events forwarded from the scale compare equal to
        /// them.
        /// </summary>
        public static readonly PropertyKey PropertyFillMode = new PropertyKey("FillMode");
        public static readonly PropertyKey PropertyFillColor = new PropertyKey("FillColor");
        public static readonly PropertyKey PropertyFillStyle = new PropertyKey("FillStyle");
        public static readonly PropertyKey PropertyFillBackColor = new PropertyKey("FillBackColor");
        public static readonly PropertyKey PropertyFillBaseValue = new PropertyKey("FillBaseValue");
        public static readonly PropertyKey PropertyInteractionMode = new PropertyKey("InteractionMode");
        public static readonly PropertyKey PropertyScalePosition = LinearScaleElement.PropertyScalePosition;
        public static readonly PropertyKey PropertyInvertedScale = ScaleElement.PropertyInverted;

        /// <summary>
        /// Defaults used by the constructor, ShouldSerializeValue and ResetValue; keeping them in
        /// one place keeps the three consistent.
        /// </summary>
        private static readonly Color DEFAULT_FILL_COLOR = SystemColors.ActiveCaption;
        private static readonly FillStyle DEFAULT_FILL_STYLE = NationalInstruments.UI.FillStyle.Solid;
        private static readonly Color DEFAULT_FILL_BACK_COLOR = SystemColors.InactiveCaption;
        private static readonly NumericFillMode DEFAULT_FILL_MODE = NumericFillMode.ToMinimum;
        private static readonly double DEFAULT_FILL_BASE_VALUE = 0;
        private static readonly LinearNumericPointerInteractionModes DEFAULT_INTERACTION_MODE = LinearNumericPointerInteractionModes.Indicator;
        private static readonly NumericScalePosition DEFAULT_POSITION = NumericScalePosition.Left;
        private static readonly bool DEFAULT_INVERTED = false;
        private static readonly float DEFAULT_SHIFT = 0;
        private static readonly LinearNumericPointerHitTestInfo DEFAULT_HIT_TEST_INFO = LinearNumericPointerHitTestInfo.None;

        private NumericFillMode fillMode;
        private Color fillColor;
        private FillStyle fillStyle;
        private Color fillBackColor;
        private double fillBaseValue;
        private LinearNumericPointerInteractionModes interactionMode;
        /// <summary>
        /// Part under the last hit-tested point, read by every cursor and activation method.
        /// </summary>
        private LinearNumericPointerHitTestInfo hitTestInfo;
        /// <summary>
        /// Grab offset from pointer tip to mouse, in pixels, set when a drag is activated.
        /// </summary>
        private float horizontalShift;
        private float verticalShift;
        #endregion

    }
}
