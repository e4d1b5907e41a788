/*
 * Configures a radial numeric pointer element as a knob. The constructor applies the knob defaults
 * (drag and snap interaction, control-coloured pointer, hidden scale baseline, raised 3D style
 * with thumb) inside an event lock scope, and ShouldSerializeValue and ResetValue compare against
 * and restore those same defaults. The cursor and activation overrides limit each interaction to a
 * hit region: dragging to the pointer or dial, snapping to the scale area, and snap-wrap to the
 * scale or outer scale area. Its scale is a KnobScaleElement.
 */
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class KnobElement : RadialNumericPointerElement
	{
		private static readonly Color DefaultPointerColor = SystemColors.Control;
		private static readonly KnobStyle DefaultKnobStyle = KnobStyle.RaisedWithThumb3D;
		/// <summary>
		/// The constructor, ShouldSerializeValue and ResetValue write this combination out
		/// literally, so a new default must be changed in all three places.
		/// </summary>
		private const RadialNumericPointerInteractionModes DefaultInteractionMode = RadialNumericPointerInteractionModes.DragPointer | RadialNumericPointerInteractionModes.SnapPointer;
		private const bool DefaultScaleBaseLineVisible = false;
		public KnobStyle KnobStyle
		{
			get
			{
				// The cast with as yields null when the base style is not a KnobStyle.
				return base.Style as KnobStyle;
			}
			set
			{
				base.Style = value;
			}
		}
		public KnobElement(IKnob knob)
			: base(knob)
		{
			using (GenericScope.CreateEventLockScope(Events))
			{
				base.InteractionMode = RadialNumericPointerInteractionModes.DragPointer | RadialNumericPointerInteractionModes.SnapPointer;
				base.PointerColor = DefaultPointerColor;
				base.ScaleBaseLineVisible = false;
				KnobStyle = DefaultKnobStyle;
			}
		}
		protected override ControlElement CreateClone()
		{
			return new KnobElement(null);
		}
		protected override ScaleElement CreateScale()
		{
			return new KnobScaleElement(DefaultObject);
		}
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyInteractionMode)
			{
				return base.InteractionMode != (RadialNumericPointerInteractionModes.DragPointer | RadialNumericPointerInteractionModes.SnapPointer);
			}
			if (propertyKey == PropertyPointerColor)
			{
				return base.PointerColor != DefaultPointerColor;
			}
			if (propertyKey == PropertyScaleBaseLineVisible)
			{
				// The default is false, so the baseline is serialized exactly when it is visible.
				return base.ScaleBaseLineVisible;
			}
			if (propertyKey == PropertyStyle)
			{
				return KnobStyle != DefaultKnobStyle;
			}
			return base.ShouldSerializeValue(propertyKey);
		}
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyInteractionMode)
			{
				base.InteractionMode = RadialNumericPointerInteractionModes.DragPointer | RadialNumericPointerInteractionModes.SnapPointer;
			}
			else if (propertyKey == PropertyPointerColor)
			{
				base.PointerColor = DefaultPointerColor;
			}
			else if (propertyKey == PropertyScaleBaseLineVisible)
			{
				base.ScaleBaseLineVisible = false;
			}
			else if (propertyKey == PropertyStyle)
			{
				KnobStyle = DefaultKnobStyle;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		protected override bool SetHitCursorOnDrag()
		{
			// Returns false without setting a cursor unless the last hit test found the pointer or
			// dial; for example, hovering over the outer scale area gives false here and from
			// SetHitCursorOnSnap, while SetHitCursorOnSnapWrap sets the snap cursor.
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.Pointer && base.HitTestInfo != RadialNumericPointerHitTestInfo.Dial)
			{
				return false;
			}
			return SetDragCursor();
		}
		protected override bool SetHitCursorOnSnap()
		{
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.ScaleArea)
			{
				return false;
			}
			return SetSnapCursor();
		}
		protected override bool SetHitCursorOnSnapWrap()
		{
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.ScaleArea && base.HitTestInfo != RadialNumericPointerHitTestInfo.OuterScaleArea)
			{
				return false;
			}
			return SetSnapCursor();
		}
		protected override bool SetCursorOnDragActivated()
		{
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.Pointer && base.HitTestInfo != RadialNumericPointerHitTestInfo.Dial)
			{
				return false;
			}
			return SetDragActiveCursor();
		}
		protected override bool SetCursorOnSnapActivated()
		{
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.ScaleArea)
			{
				return false;
			}
			return SetSnapActiveCursor();
		}
		protected override bool SetCursorOnSnapWrapActivated()
		{
			if (base.HitTestInfo != RadialNumericPointerHitTestInfo.ScaleArea && base.HitTestInfo != RadialNumericPointerHitTestInfo.OuterScaleArea)
			{
				return false;
			}
			return SetSnapActiveCursor();
		}
		protected override void OnDragActivated(int x, int y)
		{
			// Activation and the later DragPointer moves act only while the hit region is the
			// pointer or dial, so a press elsewhere starts no drag from here.
			if (base.HitTestInfo == RadialNumericPointerHitTestInfo.Pointer || base.HitTestInfo == RadialNumericPointerHitTestInfo.Dial)
			{
				DoDragActivated(x, y);
			}
		}
		protected override void OnSnapActivated(int x, int y)
		{
			if (base.HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea)
			{
				DoSnapPointer(x, y);
			}
		}
		protected override void OnSnapWrapActivated(int x, int y)
		{
			// Snap-wrap also accepts the outer scale area, unlike plain snapping in
			// OnSnapActivated.
			if (base.HitTestInfo == RadialNumericPointerHitTestInfo.ScaleArea || base.HitTestInfo == RadialNumericPointerHitTestInfo.OuterScaleArea)
			{
				DoSnapPointer(x, y);
			}
		}
		protected override void DragPointer(int x, int y)
		{
			if (base.HitTestInfo == RadialNumericPointerHitTestInfo.Pointer || base.HitTestInfo == RadialNumericPointerHitTestInfo.Dial)
			{
				DoDragPointer(x, y);
			}
		}
	}
}
