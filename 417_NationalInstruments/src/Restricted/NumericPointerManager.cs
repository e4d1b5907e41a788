/*
 * Exposes a numeric pointer control's properties, events and value moves by forwarding each one to
 * a NumericPointerElement that the manager builds in CreateElement and reaches through the base
 * Element. The property and event keys are the element's own, so a key raised by the element
 * matches the fields here. The manager keeps no state beyond the element. SetEditRangeText turns
 * text typed over a scale end label into a new range through the element's scale and assigns it
 * back through Range. The virtual mapping and drawing members return empty points or NaN, or draw
 * nothing, so any geometry comes from classes that override them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a numeric pointer control (slide, tank, thermometer, gauge, knob, meter): its properties and
	/// events are those of the numeric pointer element, and the mapping between values and pointer positions is
	/// left to the linear and radial managers (written new: declared nowhere in the tree; the members are those
	/// the derived managers, the styles and the controls call).
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NumericPointerManager : ControlBaseManager, INumericScaleEditRange
	{
		/// <summary>
		/// Each key field holds the element's key object, so a handler comparing against
		/// NumericPointerManager.PropertyValue matches a change the element reports with
		/// NumericPointerElement.PropertyValue.
		/// </summary>
		public static readonly PropertyKey PropertyAutoDivisionSpacing = NumericPointerElement.PropertyAutoDivisionSpacing;

		public static readonly PropertyKey PropertyRange = NumericPointerElement.PropertyRange;

		public static readonly PropertyKey PropertyScaleType = NumericPointerElement.PropertyScaleType;

		public static readonly PropertyKey PropertyScaleLogBase = NumericPointerElement.PropertyScaleLogBase;

		public static readonly PropertyKey PropertyScaleBaseLineColor = NumericPointerElement.PropertyScaleBaseLineColor;

		public static readonly PropertyKey PropertyScaleBaseLineVisible = NumericPointerElement.PropertyScaleBaseLineVisible;

		public static readonly PropertyKey PropertyScaleBaseLineWidth = NumericPointerElement.PropertyScaleBaseLineWidth;

		public static readonly PropertyKey PropertyScaleVisible = NumericPointerElement.PropertyScaleVisible;

		public static readonly PropertyKey PropertyValue = NumericPointerElement.PropertyValue;

		public static readonly PropertyKey PropertyOutOfRangeMode = NumericPointerElement.PropertyOutOfRangeMode;

		public static readonly PropertyKey PropertyAntiAliased = NumericPointerElement.PropertyAntiAliased;

		public static readonly PropertyKey PropertyPointerColor = NumericPointerElement.PropertyPointerColor;

		public static readonly PropertyKey PropertyCoercionMode = NumericPointerElement.PropertyCoercionMode;

		public static readonly PropertyKey PropertyCoercionIntervalBase = NumericPointerElement.PropertyCoercionIntervalBase;

		public static readonly PropertyKey PropertyCoercionInterval = NumericPointerElement.PropertyCoercionInterval;

		public static readonly PropertyKey PropertyStyle = NumericPointerElement.PropertyStyle;

		public static readonly PropertyKey PropertyToolTipsEnabled = NumericPointerElement.PropertyToolTipsEnabled;

		public static readonly PropertyKey PropertyToolTipFormat = NumericPointerElement.PropertyToolTipFormat;

		public static readonly PropertyKey PropertyEditRangeNumericFormatMode = NumericPointerElement.PropertyEditRangeNumericFormatMode;

		public static readonly PropertyKey PropertyEditRangeDateTimeFormatMode = NumericPointerElement.PropertyEditRangeDateTimeFormatMode;

		public static readonly PropertyKey PropertyEditRangeElapsedTimeFormat = NumericPointerElement.PropertyEditRangeElapsedTimeFormat;

		/// <summary>
		/// The event keys are likewise the element's objects rather than new ones.
		/// </summary>
		public static readonly object EventBeforeChangeValue = NumericPointerElement.EventBeforeChangeValue;

		public static readonly object EventBeforeChangeValueSource = NumericPointerElement.EventBeforeChangeValueSource;

		public static readonly object EventAfterChangeValue = NumericPointerElement.EventAfterChangeValue;

		public static readonly object EventAfterChangeValueSource = NumericPointerElement.EventAfterChangeValueSource;

		public static readonly object EventCustomDivisionsChanged = NumericPointerElement.EventCustomDivisionsChanged;

		public static readonly object EventRangeFillsChanged = NumericPointerElement.EventRangeFillsChanged;

		public static readonly object EventValueEnterRange = NumericPointerElement.EventValueEnterRange;

		public static readonly object EventValueLeaveRange = NumericPointerElement.EventValueLeaveRange;

		public NumericPointerManager(ControlBroker broker)
			: base(broker)
		{
		}

		/// <summary>
		/// The cast uses "as", so an Object that is not an INumericPointer reaches the element as
		/// null instead of throwing here.
		/// </summary>
		protected override object CreateElement()
		{
			// The element is handed the owning control, which the base class exposes as Object.
			return new NumericPointerElement(Object as INumericPointer);
		}

		/// <summary>
		/// A direct cast: if Element were anything other than the NumericPointerElement built
		/// above, every forwarding member would throw InvalidCastException.
		/// </summary>
		private NumericPointerElement NumericPointer
		{
			get { return (NumericPointerElement)Element; }
		}

		/// <summary>The bounds the pointer element was last laid out in.</summary>
		public Rectangle ElementBounds
		{
			get { return Element.Bounds; }
		}

		public bool AutoDivisionSpacing
		{
			get { return NumericPointer.AutoDivisionSpacing; }
			set { NumericPointer.AutoDivisionSpacing = value; }
		}

		/// <summary>
		/// Only a getter, because callers change the returned divisions object in place rather than
		/// replacing it.
		/// </summary>
		public ScaleLabeledDivisions MajorDivisions
		{
			get { return NumericPointer.MajorDivisions; }
		}

		public ScaleDivisions MinorDivisions
		{
			get { return NumericPointer.MinorDivisions; }
		}

		public ScaleCustomDivisionCollection CustomDivisions
		{
			get { return NumericPointer.CustomDivisions; }
		}

		/// <summary>The editable range labels of the scale as laid out at the last draw.</summary>
		public EditRangeInfoCollection EditRangeData
		{
			get { return NumericPointer.EditRangeData; }
		}

		public ScaleRangeFillCollection RangeFills
		{
			get { return NumericPointer.RangeFills; }
		}

		/// <summary>
		/// No checks here: null and invalid ranges are left to the element's setter, so its
		/// exceptions surface unchanged.
		/// </summary>
		public Range Range
		{
			get { return NumericPointer.Range; }
			set { NumericPointer.Range = value; }
		}

		public ScaleType ScaleType
		{
			get { return NumericPointer.ScaleType; }
			set { NumericPointer.ScaleType = value; }
		}

		public double ScaleLogBase
		{
			get { return NumericPointer.ScaleLogBase; }
			set { NumericPointer.ScaleLogBase = value; }
		}

		public Color ScaleBaseLineColor
		{
			get { return NumericPointer.ScaleBaseLineColor; }
			set { NumericPointer.ScaleBaseLineColor = value; }
		}

		public bool ScaleBaseLineVisible
		{
			get { return NumericPointer.ScaleBaseLineVisible; }
			set { NumericPointer.ScaleBaseLineVisible = value; }
		}

		public int ScaleBaseLineWidth
		{
			get { return NumericPointer.ScaleBaseLineWidth; }
			set { NumericPointer.ScaleBaseLineWidth = value; }
		}

		public bool ScaleVisible
		{
			get { return NumericPointer.ScaleVisible; }
			set { NumericPointer.ScaleVisible = value; }
		}

		/// <summary>
		/// Setting the value is done entirely by the element, so whatever range and coercion checks
		/// it applies also hold for values set here.
		/// </summary>
		public double Value
		{
			get { return NumericPointer.Value; }
			set { NumericPointer.Value = value; }
		}

		public NumericOutOfRangeMode OutOfRangeMode
		{
			get { return NumericPointer.OutOfRangeMode; }
			set { NumericPointer.OutOfRangeMode = value; }
		}

		public bool AntiAliased
		{
			get { return NumericPointer.AntiAliased; }
			set { NumericPointer.AntiAliased = value; }
		}

		public Color PointerColor
		{
			get { return NumericPointer.PointerColor; }
			set { NumericPointer.PointerColor = value; }
		}

		public NumericCoercionMode CoercionMode
		{
			get { return NumericPointer.CoercionMode; }
			set { NumericPointer.CoercionMode = value; }
		}

		public double CoercionIntervalBase
		{
			get { return NumericPointer.CoercionIntervalBase; }
			set { NumericPointer.CoercionIntervalBase = value; }
		}

		public double CoercionInterval
		{
			get { return NumericPointer.CoercionInterval; }
			set { NumericPointer.CoercionInterval = value; }
		}

		/// <summary>
		/// Takes the text typed over an end label of the scale: a number in the edit range format moves that end of
		/// the range (past the other end, the range keeps its width). False when the text is no number or the range
		/// stays as it was.
		/// </summary>
		public bool SetEditRangeText(EditRangeTextChangedEventArgs e)
		{
			// Filled by TryParse; only read after it succeeds, thanks to the short-circuit of the
			// condition below.
			double value;
			// Filled by CalculateNewRange; assigned to Range only when that call returns true.
			Range range;
			// The order matters: NaN and infinity are rejected before the scale is asked, so
			// CalculateNewRange only ever sees a finite number. For example, typing text that
			// parses to positive infinity over the upper label returns false at the third test.
			if (!EditRangeNumericFormatMode.TryParse(e.NewLabel, out value) || double.IsNaN(value) || double.IsInfinity(value) ||
				!NumericPointer.Scale.CalculateNewRange(e.OldValue, value, e.EditRangeValue, out range))
			{
				// On any failure the range is left exactly as it was; nothing has been assigned
				// yet.
				return false;
			}
			// Assigning through the Range property routes the new range to the element's setter,
			// the same path as a programmatic change.
			Range = range;
			return true;
		}

		public NumericPointerStyle Style
		{
			get { return NumericPointer.Style; }
			set { NumericPointer.Style = value; }
		}

		public bool ToolTipsEnabled
		{
			get { return NumericPointer.ToolTipsEnabled; }
			set { NumericPointer.ToolTipsEnabled = value; }
		}

		public FormatString ToolTipFormat
		{
			get { return NumericPointer.ToolTipFormat; }
			set { NumericPointer.ToolTipFormat = value; }
		}

		public NumericFormatMode EditRangeNumericFormatMode
		{
			get { return NumericPointer.EditRangeNumericFormatMode; }
			set { NumericPointer.EditRangeNumericFormatMode = value; }
		}

		public DateTimeFormatMode EditRangeDateTimeFormatMode
		{
			get { return NumericPointer.EditRangeDateTimeFormatMode; }
			set { NumericPointer.EditRangeDateTimeFormatMode = value; }
		}

		public FormatString EditRangeElapsedTimeFormat
		{
			get { return NumericPointer.EditRangeElapsedTimeFormat; }
			set { NumericPointer.EditRangeElapsedTimeFormat = value; }
		}

		public NumericPointerInteractionMouseCursors InteractionMouseCursors
		{
			// Read-only: the cursor set is a single object owned by the element and is changed in
			// place.
			get { return NumericPointer.InteractionMouseCursors; }
		}

		public event BeforeChangeNumericValueEventHandler BeforeChangeValue
		{
			// Each accessor adds or removes the handler on the element itself, so the manager
			// keeps no handler list of its own, and a handler removed here must be the same
			// delegate that was added.
			add { NumericPointer.BeforeChangeValue += value; }
			remove { NumericPointer.BeforeChangeValue -= value; }
		}

		public event BeforeChangeNumericValueEventHandler BeforeChangeValueSource
		{
			// A separate event from BeforeChangeValue, so subscribers can react only to changes
			// that arrive from a data source, as SetValueFromSource and the FromSource moves do.
			add { NumericPointer.BeforeChangeValueSource += value; }
			remove { NumericPointer.BeforeChangeValueSource -= value; }
		}

		public event AfterChangeNumericValueEventHandler AfterChangeValue
		{
			add { NumericPointer.AfterChangeValue += value; }
			remove { NumericPointer.AfterChangeValue -= value; }
		}

		public event AfterChangeNumericValueEventHandler AfterChangeValueSource
		{
			add { NumericPointer.AfterChangeValueSource += value; }
			remove { NumericPointer.AfterChangeValueSource -= value; }
		}

		public event CollectionChangeEventHandler CustomDivisionsChanged
		{
			// Raised when the CustomDivisions collection above changes, not when divisions are
			// recomputed automatically.
			add { NumericPointer.CustomDivisionsChanged += value; }
			remove { NumericPointer.CustomDivisionsChanged -= value; }
		}

		public event CollectionChangeEventHandler RangeFillsChanged
		{
			add { NumericPointer.RangeFillsChanged += value; }
			remove { NumericPointer.RangeFillsChanged -= value; }
		}

		public event ScaleRangeFillEventHandler ValueEnterRange
		{
			// ValueEnterRange and ValueLeaveRange come from the element's range fills; the manager
			// adds no checks of its own.
			add { NumericPointer.ValueEnterRange += value; }
			remove { NumericPointer.ValueEnterRange -= value; }
		}

		public event ScaleRangeFillEventHandler ValueLeaveRange
		{
			add { NumericPointer.ValueLeaveRange += value; }
			remove { NumericPointer.ValueLeaveRange -= value; }
		}

		public void SetValueFromSource(double value, NationalInstruments.UI.Action action)
		{
			// The action is passed through unchanged so the element's events can report why the
			// value changed.
			NumericPointer.SetValueFromSource(value, action);
		}

		public bool MovePrevious()
		{
			// The returned bool comes from the element; the manager adds nothing to the move.
			return NumericPointer.MovePrevious();
		}

		public bool MoveNext()
		{
			return NumericPointer.MoveNext();
		}

		public bool MovePreviousFromSource(NationalInstruments.UI.Action action)
		{
			// The FromSource moves differ from MovePrevious and MoveNext by taking the caller's
			// action, so they report the caller's cause instead of a fixed one.
			return NumericPointer.MovePreviousFromSource(action);
		}

		public bool MoveNextFromSource(NationalInstruments.UI.Action action)
		{
			return NumericPointer.MoveNextFromSource(action);
		}

		/// <summary>The pointer points for a value; a plain numeric pointer has no geometry, so they are empty.</summary>
		public virtual void MapValue(NumericPointerStyle style, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
		{
			// PointF.Empty is (0, 0); callers cannot tell it apart from a real point at the
			// origin.
			pointerStart = PointF.Empty;
			pointerEnd = PointF.Empty;
		}

		/// <summary>The value at a point; a plain numeric pointer has no geometry, so it is NaN.</summary>
		public virtual double InverseMapValue(NumericPointerStyle style, Rectangle bounds, float x, float y)
		{
			// Callers must test the result with double.IsNaN, since NaN compares unequal to every
			// value, itself included.
			return double.NaN;
		}

		/// <summary>Draws the scale; a plain numeric pointer has none.</summary>
		public virtual void DrawScale(NumericPointerStyle style, Graphics graphics, Rectangle bounds)
		{
		}

		/// <summary>
		/// Whether the control is drawn in 3D: either the style says so or the base class does.
		/// </summary>
		internal override bool Uses3DStyle
		{
			// && binds tighter than ||, so this reads (Style != null && Style.Is3D) ||
			// base.Uses3DStyle; a null Style falls through to the base without being dereferenced.
			get { return Style != null && Style.Is3D || base.Uses3DStyle; }
		}
	}
}
