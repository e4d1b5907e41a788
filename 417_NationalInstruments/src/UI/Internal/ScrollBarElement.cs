/*
 * Provides the shared behaviour of a scroll bar whose value is a window (a Range) inside a larger
 * Range. Every change goes through SetValueCore, which clamps the window, sets ValueDelta to its
 * length, raises ValueChanged, then lays out and repaints the parts. Mouse handling relies on
 * HitTest running before OnActivated. HitTest marks the part under the mouse Hot, and OnActivated
 * turns it Pressed and takes one step. The repeat timer keeps stepping while an arrow or track
 * part stays pressed, and OnDeactivated stops the timer and resets the states. Subclasses supply
 * the geometry, and DrawForeground paints each part through the current ScrollBarStyle using the
 * states the handlers leave behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using NationalInstruments;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal abstract class ScrollBarElement : ControlElement, IInteractionItem
	{
		#region Data Members

		/// <summary>
		/// Provides a property key for <see cref="Range"/>.
		/// </summary>
		public static readonly PropertyKey PropertyRange = new PropertyKey("Range");
		/// <summary>
		/// Provides a property key for <see cref="Value"/>.
		/// </summary>
		public static readonly PropertyKey PropertyValue = new PropertyKey("Value");
		/// <summary>
		/// Provides a property key for <see cref="ValueDelta"/>.
		/// </summary>
		public static readonly PropertyKey PropertyValueDelta = new PropertyKey("ValueDelta");
		/// <summary>
		/// Provides a property key for <see cref="DeltaFactor"/>.
		/// </summary>
		public static readonly PropertyKey PropertyDeltaFactor = new PropertyKey("DeltaFactor");
		/// <summary>
		/// Provides a property key for <see cref="Style"/>.
		/// </summary>
		public static readonly PropertyKey PropertyStyle = new PropertyKey("Style");
		/// <summary>
		/// Provides a property key for <see cref="Enabled"/>.
		/// </summary>
		public static readonly PropertyKey PropertyEnabled = new PropertyKey("Enabled");
		/// <summary>
		/// Provides a key for <see cref="ValueChanged"/>.
		/// </summary>
		public static readonly object EventValueChanged = new object();

		/// <summary>
		/// The default Value [0, 0.1] sits inside the default Range [0, 1], so ValueDelta starts at
		/// 0.1 and one small arrow step is 0.1 * 0.1 = 0.01.
		/// </summary>
		private static readonly Range DefaultRange = new Range(0.0, 1.0);
		private static readonly Range DefaultValue = new Range(0.0, 0.1);
		private static readonly double DefaultValueDelta = DefaultValue.Interval;
		private const double DefaultDeltaFactor = 0.1;
		private static readonly ScrollBarStyle DefaultStyle = ScrollBarStyle.OperatingSystem;
		private static readonly LinearDomain DefaultDataDomain = new LinearDomain(DefaultRange.Minimum, DefaultRange.Maximum);
		/// <summary>
		/// The device domain stays zero-width until DeviceDomain is assigned from outside.
		/// </summary>
		private static readonly LinearDomain DefaultDeviceDomain = new LinearDomain(0, 0);
		private static readonly Rectangle DefaultRectangle = Rectangle.Empty;
		private static readonly ScrollBarState DefaultScrollDataState = ScrollBarState.Normal;
		/// <summary>
		/// (-1, -1) marks that no mouse position is being tracked.
		/// </summary>
		private static readonly Point DefaultMouseDownLocation = new Point(-1, -1);
		private const bool DefaultEnabled = true;
		/// <summary>
		/// Repeat timer intervals in milliseconds: the first repeat after a press waits 400 and
		/// every following one waits 125, giving a hold-to-repeat delay.
		/// </summary>
		private const int MouseDownTimerIntervalShort = 400;
		private const int MouseDownTimerIntervalLong = 125;
		private static readonly Range DefaultThumbOffset = Range.Empty;
		private const bool DefaultCapture = false;
		protected const int ThumbOffsetBuffer = 5;
		private const int DefaultMouseOffset = 0;
		protected const int ThumbHitTestBuffer = 1;

		/// <summary>
		/// m_range is the full scrollable extent; m_value is the window inside it, clamped by
		/// EnsureValidOffset on every change made through SetValueCore.
		/// </summary>
		private Range m_range;
		private Range m_value;

		/// <summary>
		/// Length of the current window; SetValueCore keeps it equal to the new Value's interval,
		/// and page steps shift the window by exactly this amount.
		/// </summary>
		private double m_valueDelta;
		private double m_deltaFactor;
		private ScrollBarStyle m_style;
		private bool m_enabled;

		private LinearDomain m_dataDomain;
		private LinearDomain m_deviceDomain;

		private System.Drawing.Rectangle m_trackBounds;

		private System.Drawing.Rectangle m_incTrackBounds;
		private System.Drawing.Rectangle m_decTrackBounds;

		private System.Drawing.Rectangle m_incArrowBounds;
		private System.Drawing.Rectangle m_decArrowBounds;

		private System.Drawing.Rectangle m_thumbBounds;

		/// <summary>
		/// Per-part visual state: HitTest makes at most one part Hot, OnActivated turns that part
		/// Pressed, and the timer and move handlers read Pressed to decide what to repeat.
		/// </summary>
		private ScrollBarState m_thumbState;
		private ScrollBarState m_incTrackState;
		private ScrollBarState m_decTrackState;
		private ScrollBarState m_incArrowState;
		private ScrollBarState m_decArrowState;

		/// <summary>
		/// State used only when drawing the whole track background.
		/// </summary>
		private ScrollBarState m_incArrowPointState;

		/// <summary>
		/// Last mouse point during a thumb drag or a held track press; thumb drags measure each
		/// move from it, and the timer checks it against the thumb.
		/// </summary>
		private Point m_mouseDownLocation;
		private System.Timers.Timer m_mouseDownTimer;

		/// <summary>
		/// Set when the mouse leaves a held arrow, so that coming back over that arrow resumes
		/// repeating.
		/// </summary>
		private bool m_cancelIncArrow;
		private bool m_cancelDecArrow;

		/// <summary>
		/// Filled in by subclasses; its midpoint is the reference point for CanMoveThumbInternal.
		/// </summary>
		private Range m_thumbOffset;

		/// <summary>
		/// Signed offset of the mouse from the thumb middle as of the last CanMoveThumbInternal
		/// call; 0 after Reset.
		/// </summary>
		private int m_mouseOffset;
		#endregion

		#region Implementation

		#region Abstract Implementations
		/// <summary>
		/// Subclasses map points to values, lay out the parts from a Value and decide how thumb
		/// drags behave at the edges; the base calls these from the interaction handlers and
		/// SetValueCore.
		/// </summary>
		protected abstract double GetValueAt(int x, int y);

		protected abstract ScrollBarOrientation GetOrientation();

		protected abstract ScrollBarButton GetIncrementButton();

		protected abstract ScrollBarButton GetDecrementButton();

		protected abstract void OnThumbActivated(int x, int y);

		protected abstract bool CanMoveThumb(int x, int y);

		protected abstract Range TryMoveThumbOnEdges(int x, int y);

		protected abstract void LayoutThumbAndTrack(Range value);
		#endregion

		#region Constructor, Destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarElement"/> class.
		/// </summary>
		protected ScrollBarElement() : this((object)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarElement"/> class.
		/// </summary>
		protected ScrollBarElement(object obj) : this(Empty, obj)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarElement"/> class.
		/// </summary>
		protected ScrollBarElement(ControlElement parent, object obj) : base(parent, obj)
		{
			m_range = DefaultRange;
			m_value = DefaultValue;

			m_valueDelta = DefaultValueDelta;
			m_deltaFactor = DefaultDeltaFactor;
			m_style = DefaultStyle;
			m_enabled = DefaultEnabled;

			m_dataDomain = DefaultDataDomain;
			m_deviceDomain = DefaultDeviceDomain;

			m_trackBounds = DefaultRectangle;
			m_incTrackBounds = DefaultRectangle;
			m_decTrackBounds = DefaultRectangle;
			m_incArrowBounds = DefaultRectangle;
			m_decArrowBounds = DefaultRectangle;
			m_thumbBounds = DefaultRectangle;

			// The timer has to exist before Reset runs, because Reset sets its interval.
			m_mouseDownTimer = new System.Timers.Timer();
			m_mouseDownTimer.Elapsed += OnMouseDownTimerTick;
			Reset();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only explicit disposal detaches the tick handler, disposes the timer and clears
				// the field.
				m_mouseDownTimer.Elapsed -= OnMouseDownTimerTick;
				m_mouseDownTimer.Dispose();
				m_mouseDownTimer = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties
		public Range Range
		{
			get { return m_range; }
			set
			{
				if (!m_range.Equals(value))
				{
					m_range = value;

					// DataDomain is rebuilt from the new bounds, so value mapping follows the
					// range.
					m_dataDomain = new LinearDomain(value.Minimum, value.Maximum);
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRange);
				}
			}
		}

		public Range Value
		{
			get { return m_value; }
			// Programmatic sets go through the same clamping and event path as mouse actions,
			// tagged as a thumb position change.
			set { SetValueCore(value, Action.Programmatic, ScrollBarAction.ThumbPosition); }
		}

		/// <summary>
		/// Returns true when the clamped request differs from the current value, even if a handler
		/// later moves it back. Example: with Range [0, 1] and Value [0.2, 0.3], a request of [0.5,
		/// 0.7] sets ValueDelta to about 0.2 and raises ValueChanged plus the Value and ValueDelta
		/// notifications.
		/// </summary>
		private bool SetValueCore(Range newValue, Action eventSource, ScrollBarAction action)
		{
			ScrollBarOrientation orientation = GetOrientation();
			bool bValueChange = false;
			Range newInterval = EnsureValidOffset(newValue);
			if (!m_value.Equals(newInterval))
			{
				ScrollBarValueChangedEventArgs e = new ScrollBarValueChangedEventArgs(m_value, newInterval, eventSource, action, orientation);

				double oldIntervalLength = m_value.Interval;
				double newIntervalLength = newInterval.Interval;
				m_value = newInterval;
				bValueChange = true;

				if (m_valueDelta != newIntervalLength)
				{
					// ValueDelta is updated before handlers run, so the second clamp below uses
					// the new window length.
					m_valueDelta = newIntervalLength;
				}

				// Handlers run here; e.NewValue is read back afterwards, clamped again and stored
				// as the final value.
				OnValueChanged(e);

				// revalidate the value
				newInterval = EnsureValidOffset(e.NewValue);
				newIntervalLength = newInterval.Interval;
				m_value = newInterval;
				if (m_valueDelta != newIntervalLength)
				{
					m_valueDelta = newIntervalLength;
				}

				// Notifications compare against the value from before the call, so a handler that
				// restores the old value suppresses PropertyValue.
				if (!m_value.Equals(e.OldValue))
				{
					OnPropertyChanged(PropertyValue);
				}

				if (m_valueDelta != oldIntervalLength)
				{
					OnPropertyChanged(PropertyValueDelta);
				}

				// Layout runs before the repaint request, so the thumb and track bounds match the
				// stored value.
				LayoutThumbAndTrack();
				OnAppearanceChanged();
			}
			return bValueChange;
		}

		/// <summary>
		/// Ensures that a range is valid in the range of the entire thing
		/// </summary>
		/// <param name="uncheckedValue">The value to check</param>
		/// <returns>A valid Range</returns>
		private Range EnsureValidOffset(Range uncheckedValue)
		{
			// Only an out-of-range end triggers a fix, and the replacement has length
			// m_valueDelta, not the requested length. Example with Range [0, 1] and delta 0.1:
			// [-0.05, 0.05] becomes [0, 0.1], and [0.95, 1.05] becomes [0.9, 1].
			if (uncheckedValue.Minimum < m_range.Minimum)
			{
				uncheckedValue = new Range(m_range.Minimum, (m_range.Minimum + m_valueDelta));
			}

			if (uncheckedValue.Maximum > m_range.Maximum)
			{
				uncheckedValue = new Range((m_range.Maximum - m_valueDelta), m_range.Maximum);
			}

			return uncheckedValue;
		}

		/// <summary>
		/// Read-only; it follows the length of Value after each change made through SetValueCore.
		/// </summary>
		public double ValueDelta
		{
			get { return m_valueDelta; }
		}

		/// <summary>
		/// Fraction of ValueDelta used for a small (arrow) step.
		/// </summary>
		public double DeltaFactor
		{
			get { return m_deltaFactor; }
			set
			{
				if (m_deltaFactor != value)
				{
					m_deltaFactor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyDeltaFactor);
				}
			}
		}

		public ScrollBarStyle Style
		{
			get { return m_style; }
			set
			{
				if (m_style != value)
				{
					m_style = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyStyle);
				}
			}
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					// Every part takes the same state. The interaction methods keep these states
					// while disabled, so they stay until Enabled changes.
					ScrollBarState state = value ? ScrollBarState.Normal : ScrollBarState.Disabled;
					m_thumbState = state;
					m_incArrowState = state;
					m_decArrowState = state;
					m_incTrackState = state;
					m_decTrackState = state;
					m_incArrowPointState = state;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyEnabled);
				}
			}
		}

		public LinearDomain DataDomain
		{
			get { return m_dataDomain; }
		}

		/// <summary>
		/// Set from outside; nothing in this class updates it.
		/// </summary>
		public LinearDomain DeviceDomain
		{
			get { return m_deviceDomain; }
			set { m_deviceDomain = value; }
		}

		#endregion

		#region Protected Properties
		protected System.Drawing.Rectangle TrackBounds
		{
			get { return m_trackBounds; }
			set { m_trackBounds = value; }
		}

		/// <summary>
		/// the part of the track to highlight while incrementing
		/// </summary>
		public System.Drawing.Rectangle TrackIncrementBounds
		{
			get { return m_incTrackBounds; }
			set { m_incTrackBounds = value; }
		}

		/// <summary>
		/// The part of the track to highlight while decrementing
		/// </summary>
		public System.Drawing.Rectangle TrackDecrementBounds
		{
			get { return m_decTrackBounds; }
			set { m_decTrackBounds = value; }
		}

		public System.Drawing.Rectangle IncrementButtonBounds
		{
			get { return m_incArrowBounds; }
			set { m_incArrowBounds = value; }
		}

		public System.Drawing.Rectangle DecrementButtonBounds
		{
			get { return m_decArrowBounds; }
			set { m_decArrowBounds = value; }
		}

		/// <summary>
		/// Virtual so subclasses can return a different thumb rectangle; hit testing, drawing and
		/// the track timer all read the thumb through this property.
		/// </summary>
		protected virtual System.Drawing.Rectangle ThumbBounds
		{
			get { return m_thumbBounds; }
			set { m_thumbBounds = value; }
		}

		protected Range ThumbOffset
		{
			get { return m_thumbOffset; }
			set { m_thumbOffset = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Serialization persists a property only when it differs from its default; other keys are
		/// passed to the base.
		/// </summary>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyRange)
			{
				return !Range.Equals(DefaultRange);
			}
			else if (propertyKey == PropertyValue)
			{
				return Value != DefaultValue;
			}
			else if (propertyKey == PropertyDeltaFactor)
			{
				return DeltaFactor != DefaultDeltaFactor;
			}
			else if (propertyKey == PropertyStyle)
			{
				return (Style != DefaultStyle);
			}
			else if (propertyKey == PropertyEnabled)
			{
				return Enabled != DefaultEnabled;
			}
			else
			{
				return base.ShouldSerializeValue(propertyKey);
			}
		}

		/// <summary>
		/// Resets go through the public setters, so clamping and change notifications still apply.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyRange)
			{
				Range = DefaultRange;
			}
			else if (propertyKey == PropertyValue)
			{
				Value = DefaultValue;
			}
			else if (propertyKey == PropertyDeltaFactor)
			{
				DeltaFactor = DefaultDeltaFactor;
			}
			else if (propertyKey == PropertyStyle)
			{
				Style = DefaultStyle;
			}
			else if (propertyKey == PropertyEnabled)
			{
				Enabled = DefaultEnabled;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		/// <summary>
		/// Page step that moves the window by its own length. Example: [0.2, 0.3] with ValueDelta
		/// 0.1 becomes [0.3, 0.4]; near the end, [0.85, 0.95] becomes [0.95, 1.05] and is clamped
		/// back to [0.9, 1].
		/// </summary>
		public bool IncrementValueByDelta(Action action)
		{
			Range newValue = new Range(m_value.Minimum + m_valueDelta, m_value.Maximum + m_valueDelta);
			return SetValueCore(newValue, action, ScrollBarAction.LargeIncrement);
		}

		public bool DecrementValueByDelta(Action action)
		{
			Range newValue = new Range(m_value.Minimum - m_valueDelta, m_value.Maximum - m_valueDelta);
			return SetValueCore(newValue, action, ScrollBarAction.LargeDecrement);
		}

		/// <summary>
		/// Small step by ValueDelta * DeltaFactor, for example 0.1 * 0.1 = 0.01 with the defaults.
		/// </summary>
		public bool IncrementValueByDeltaFactor(Action action)
		{
			double deltaValue = GetDeltaValueFactor();
			Range newValue = new Range(m_value.Minimum + deltaValue, m_value.Maximum + deltaValue);
			return SetValueCore(newValue, action, ScrollBarAction.SmallIncrement);
		}

		public bool DecrementValueByDeltaFactor(Action action)
		{
			double deltaValue = GetDeltaValueFactor();
			Range newValue = new Range(m_value.Minimum - deltaValue, m_value.Maximum - deltaValue);
			return SetValueCore(newValue, action, ScrollBarAction.SmallDecrement);
		}

		private double GetDeltaValueFactor()
		{
			return (m_valueDelta * m_deltaFactor);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Checks to see if the mouse has only moved past the thumb once. By granting only one event to be handled,
		/// the mouse is not allowed to leave the view and reenter, triggering even more events, which prevents
		/// switching edges
		/// </summary>
		/// <param name="offset">The current position of the mouse in regards to the entire control</param>
		/// <returns>True if the offset has changed signs</returns>
		protected bool CanMoveThumbInternal(int offset)
		{
			// Example: ThumbOffset [10, 20] gives a middle of 15; with a stored offset of 3, an
			// offset of 12 gives -3, a sign change, so the result is true. An offset of exactly 0
			// never counts, and after Reset the stored offset is 0, so the first call then returns
			// false.
			bool moved = false;
			// Convert.ToInt32 rounds halves to the nearest even integer, so [10, 23] gives 16.5,
			// which becomes 16.
			int middleThumb = System.Convert.ToInt32(((ThumbOffset.Minimum + ThumbOffset.Maximum) / 2.0));
			int newOffset = offset - middleThumb;

			if ((m_mouseOffset > DefaultMouseOffset && newOffset < DefaultMouseOffset) ||
				(m_mouseOffset < DefaultMouseOffset && newOffset > DefaultMouseOffset))
			{
				moved = true;
			}
			else
			{
				moved = false;
			}
			m_mouseOffset = newOffset;
			return moved;
		}

		protected void LayoutThumbAndTrack()
		{
			LayoutThumbAndTrack(m_value);
		}

		#endregion

		#region Internal Methods
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout(layoutArgs);
			// The element takes the whole client rectangle it is given.
			Bounds = layoutArgs.ClientRectangle;
		}

		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			// The owning control is passed to the style when a manager and broker exist; otherwise
			// the style gets null.
			object owner = null;
			if (Manager != null && Manager.ControlBroker != null)
			{
				owner = Manager.ControlBroker.Control;
			}

			Graphics g = args.Graphics;

			Color backColor = this.BackColor;
			Color foreColor = this.ForeColor;

			ScrollBarOrientation orientation = GetOrientation();

			// Parts are drawn track first, then the two highlighted track parts, the arrows, and
			// the thumb last so it paints over the track; each part is clipped to its own
			// rectangle.
			using (GraphicsScope.CreateClipScope(g, m_trackBounds))
			{
				// The full track uses m_incArrowPointState, which is only ever set to Normal or
				// Disabled.
				m_style.DrawTrack(owner, new ScrollBarDrawArgs(g, m_trackBounds, backColor, foreColor, m_incArrowPointState, orientation));
			}
			using (GraphicsScope.CreateClipScope(g, m_incTrackBounds))
			{
				m_style.DrawTrack(owner, new ScrollBarDrawArgs(g, m_incTrackBounds, backColor, foreColor, m_incTrackState, orientation));
			}
			using (GraphicsScope.CreateClipScope(g, m_decTrackBounds))
			{
				m_style.DrawTrack(owner, new ScrollBarDrawArgs(g, m_decTrackBounds, backColor, foreColor, m_decTrackState, orientation));
			}
			using (GraphicsScope.CreateClipScope(g, m_decArrowBounds))
			{
				m_style.DrawArrowButton(owner, new ScrollBarButtonDrawArgs(g, m_decArrowBounds, backColor, foreColor, m_decArrowState, orientation, GetDecrementButton()));
			}
			using (GraphicsScope.CreateClipScope(g, m_incArrowBounds))
			{
				m_style.DrawArrowButton(owner, new ScrollBarButtonDrawArgs(g, m_incArrowBounds, backColor, foreColor, m_incArrowState, orientation, GetIncrementButton()));
			}
			using (GraphicsScope.CreateClipScope(g, ThumbBounds))
			{
				m_style.DrawThumb(owner, new ScrollBarDrawArgs(g, ThumbBounds, backColor, foreColor, m_thumbState, orientation));
			}
		}

		protected override void CopyTo(ControlElement clone)
		{
			// this does copy members of ControlElement
			base.CopyTo(clone);

			// The clone is expected to be a ScrollBarElement; Range and domain objects are copied
			// through Clone instead of being shared by reference.
			ScrollBarElement cloned = clone as ScrollBarElement;

			cloned.m_range = this.m_range.Clone() as Range;
			cloned.m_value = this.m_value.Clone() as Range;
			cloned.m_valueDelta = this.m_valueDelta;
			cloned.m_deltaFactor = this.m_deltaFactor;
			cloned.m_style = this.m_style;
			cloned.m_enabled = this.m_enabled;

			cloned.m_dataDomain = this.m_dataDomain.Clone() as LinearDomain;
			cloned.m_deviceDomain = this.m_deviceDomain.Clone() as LinearDomain;

			cloned.m_trackBounds = this.m_trackBounds;
			cloned.m_incTrackBounds = this.m_incTrackBounds;
			cloned.m_decTrackBounds = this.m_decTrackBounds;
			cloned.m_incArrowBounds = this.m_incArrowBounds;
			cloned.m_decArrowBounds = this.m_decArrowBounds;
			cloned.m_thumbBounds = this.m_thumbBounds;

			cloned.m_thumbState = this.m_thumbState;
			cloned.m_incTrackState = this.m_incTrackState;
			cloned.m_decTrackState = this.m_decTrackState;
			cloned.m_incArrowState = this.m_incArrowState;
			cloned.m_decArrowState = this.m_decArrowState;

			cloned.m_incArrowPointState = this.m_incArrowPointState;

			cloned.m_mouseDownLocation = this.m_mouseDownLocation;
			// The clone keeps the timer its constructor made, with its tick handler, and takes the same
			// interval. Bounds and states are structs and enums, so they copy by value.
			cloned.m_mouseDownTimer.Interval = this.m_mouseDownTimer.Interval;

			cloned.m_cancelIncArrow = this.m_cancelIncArrow;
			cloned.m_cancelDecArrow = this.m_cancelDecArrow;

			cloned.m_thumbOffset = this.m_thumbOffset.Clone() as Range;
		}

		protected override void OnManagerChanged(System.EventArgs e)
		{
			// With a synchronizing object, System.Timers.Timer raises Elapsed through it, so the
			// tick handler runs on that object's thread instead of a thread-pool thread.
			System.ComponentModel.ISynchronizeInvoke synchronize = GetService(typeof(System.ComponentModel.ISynchronizeInvoke)) as System.ComponentModel.ISynchronizeInvoke;

			if (synchronize != null)
			{
				m_mouseDownTimer.SynchronizingObject = synchronize;
			}
		}

		protected virtual void OnValueChanged(ScrollBarValueChangedEventArgs e)
		{
			// Handlers are stored in the Events list under the EventValueChanged key.
			ScrollBarValueChangedEventHandler handler = this.Events[EventValueChanged] as ScrollBarValueChangedEventHandler;

			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Realtime-Events"), Description("Occurs when the Value property has changed.")]
		public event ScrollBarValueChangedEventHandler ValueChanged
		{
			add { AddEventHandler(EventValueChanged, value); }
			remove { RemoveEventHandler(EventValueChanged, value); }
		}

		#endregion

		#region Explicit IInteraction Interface implementation

		bool IInteractionItem.HitTest(int x, int y)
		{
			bool hit = false;
			// When disabled, nothing is hit and the parts keep their Disabled states.
			if (m_enabled)
			{
				Point p = new Point(x, y);

				// First, normalize ALL states to the default state
				ScrollBarState defaultState = DefaultScrollDataState;
				ScrollBarState hotState = ScrollBarState.Hot;

				// All parts drop back to Normal first, so only the part under the point can end up
				// Hot.
				m_thumbState = defaultState;
				m_incArrowState = defaultState;
				m_decArrowState = defaultState;
				m_incArrowPointState = defaultState;
				m_incTrackState = defaultState;
				m_decTrackState = defaultState;

				// Then, change the respective items that are hot
				if (RectangleInternal.Contains(m_incArrowBounds, p))
				{
					m_incArrowState = hotState;
					hit = true;
				}
				else if (RectangleInternal.Contains(m_decArrowBounds, p))
				{
					m_decArrowState = hotState;
					hit = true;
				}
				else if (RectangleInternal.Contains(ThumbBounds, p))
				{
					m_thumbState = hotState;
					hit = true;
				}
				else if (RectangleInternal.Contains(m_incTrackBounds, p))
				{
					m_incTrackState = hotState;
					hit = true;
				}
				else if (RectangleInternal.Contains(m_decTrackBounds, p))
				{
					m_decTrackState = hotState;
					hit = true;
				}

				// A repaint is requested on every enabled call, hit or not, so a part stops
				// looking Hot as soon as the mouse leaves it.
				OnAppearanceChanged();
			}
			return hit;
		}

		bool IInteractionItem.SetHitCursor(int x, int y)
		{
			return false;
		}

		void IInteractionItem.OnActivated(int x, int y)
		{
			// Acts on the Hot state left by the last HitTest; if no part is Hot, nothing moves,
			// but capture is still requested.
			if (m_enabled)
			{
				if (m_thumbState == ScrollBarState.Hot)
				{
					m_thumbState = ScrollBarState.Pressed;
					OnAppearanceChanged();
					m_mouseDownLocation = new Point(x, y);
					// The press point is stored before the subclass sees the activation, and thumb
					// drags are measured from it.
					OnThumbActivated(x, y);
				}
				else if (m_incArrowState == ScrollBarState.Hot)
				{
					m_incArrowState = ScrollBarState.Pressed;
					OnAppearanceChanged();

					// One small step happens at once; the timer then repeats it after the short
					// interval and faster afterwards.
					IncrementValueByDeltaFactor(Action.ByMouse);

					m_mouseDownTimer.Start();
				}
				else if (m_decArrowState == ScrollBarState.Hot)
				{
					m_decArrowState = ScrollBarState.Pressed;
					OnAppearanceChanged();

					DecrementValueByDeltaFactor(Action.ByMouse);

					m_mouseDownTimer.Start();
				}
				else if (m_incTrackState == ScrollBarState.Hot)
				{
					m_incTrackState = ScrollBarState.Pressed;
					OnAppearanceChanged();

					IncrementValueByDelta(Action.ByMouse);
					// The press point lets the timer stop paging once the thumb reaches it.
					m_mouseDownLocation = new Point(x, y);
					m_mouseDownTimer.Start();
				}
				else if (m_decTrackState == ScrollBarState.Hot)
				{
					m_decTrackState = ScrollBarState.Pressed;
					OnAppearanceChanged();

					DecrementValueByDelta(Action.ByMouse);
					m_mouseDownLocation = new Point(x, y);
					m_mouseDownTimer.Start();
				}
				// Capture is requested through the mouse handler service and released again in
				// OnDeactivated.
				SetCapture(true);
			}
		}

		void IInteractionItem.OnActiveMove(int x, int y)
		{
			if (m_enabled)
			{
				if (m_thumbState == ScrollBarState.Pressed)
				{
					// The check uses the previous mouse point, not the current one.
					if (CanMoveThumb(m_mouseDownLocation.X, m_mouseDownLocation.Y))
					{
						// get the value and deltify it
						double oldValue = GetValueAt(m_mouseDownLocation.X, m_mouseDownLocation.Y);
						double newValue = GetValueAt(x, y);
						double delta = newValue - oldValue;
						double min = m_value.Minimum + delta;
						double max = m_value.Maximum + delta;
						// Shifting both ends by the same delta normally keeps min below max;
						// otherwise the window steps one whole ValueDelta in delta's direction, or
						// the current value is set again when delta is zero.
						if (min < max)
						{
							SetValueCore(new Range(min, max), Action.ByMouse, ScrollBarAction.ThumbPosition);
						}
						else
						{
							// this keeps the value thing from moving too fast
							if (delta < 0.0)
							{
								SetValueCore(new Range(m_value.Minimum - m_valueDelta, m_value.Maximum - m_valueDelta), Action.ByMouse, ScrollBarAction.ThumbPosition);
							}
							else if (delta > 0.0)
							{
								SetValueCore(new Range(m_value.Minimum + m_valueDelta, m_value.Maximum + m_valueDelta), Action.ByMouse, ScrollBarAction.ThumbPosition);
							}
							else
							{
								SetValueCore(m_value, Action.ByMouse, ScrollBarAction.ThumbPosition);
							}
						}
					}
					else
					{
						// When the subclass forbids a free move, it may still return an edge
						// value, which is applied only if it differs from Value.
						Range uncheckedNewValue = TryMoveThumbOnEdges(m_mouseDownLocation.X, m_mouseDownLocation.Y);
						if (uncheckedNewValue != m_value)
						{
							SetValueCore(uncheckedNewValue, Action.ByMouse, ScrollBarAction.ThumbPosition);
						}
					}
					// The current point becomes the reference for the next move.
					m_mouseDownLocation = new Point(x, y);
				}
				else if (m_incArrowState == ScrollBarState.Pressed)
				{
					// Leaving a held arrow pauses repeating without ending the press; the cancel
					// flag lets it resume when the mouse returns.
					if (!RectangleInternal.Contains(m_incArrowBounds, new Point(x, y)))
					{
						m_mouseDownTimer.Stop();
						m_cancelIncArrow = true;
						m_incArrowState = ScrollBarState.Normal;
						OnAppearanceChanged();
					}
				}
				else if (m_cancelIncArrow)
				{
					if (RectangleInternal.Contains(m_incArrowBounds, new Point(x, y)))
					{
						// The timer restarts with whatever interval it had, so a resumed hold may
						// repeat at the fast rate straight away.
						m_mouseDownTimer.Start();
						m_cancelIncArrow = false;
						m_incArrowState = ScrollBarState.Pressed;
						OnAppearanceChanged();
					}
				}
				else if (m_decArrowState == ScrollBarState.Pressed)
				{
					if (!RectangleInternal.Contains(m_decArrowBounds, new Point(x, y)))
					{
						m_mouseDownTimer.Stop();
						m_cancelDecArrow = true;
						m_decArrowState = ScrollBarState.Normal;
						OnAppearanceChanged();
					}
				}
				else if (m_cancelDecArrow)
				{
					if (RectangleInternal.Contains(m_decArrowBounds, new Point(x, y)))
					{
						m_mouseDownTimer.Start();
						m_cancelDecArrow = false;
						m_decArrowState = ScrollBarState.Pressed;
						OnAppearanceChanged();
					}
				}
				else if (m_incTrackState == ScrollBarState.Pressed)
				{
					// While a track part is held, only the mouse point is tracked; the timer does
					// the stepping and checks that point against the thumb.
					m_mouseDownLocation = new Point(x, y);
				}
				else if (m_decTrackState == ScrollBarState.Pressed)
				{
					m_mouseDownLocation = new Point(x, y);
				}
			}
		}

		void IInteractionItem.OnDeactivated(int x, int y)
		{
			// Reset also restores the short timer interval, so the next hold starts with the
			// initial delay.
			m_mouseDownTimer.Stop();
			this.Reset();
			// Reset sets every part to Normal, so a disabled element gets its Disabled states back
			// here.
			if (!m_enabled)
			{
				m_thumbState = m_incArrowState = m_decArrowState = m_incTrackState = m_decTrackState = m_incArrowPointState = ScrollBarState.Disabled;
			}
			SetCapture(false);
		}

		/// <summary>
		/// Resets all the appropriate variables
		/// </summary>
		private void Reset()
		{
			m_mouseDownTimer.Interval = MouseDownTimerIntervalShort;
			m_mouseDownLocation = DefaultMouseDownLocation;
			m_thumbState = DefaultScrollDataState;
			m_incArrowState = DefaultScrollDataState;
			m_decArrowState = DefaultScrollDataState;
			m_incTrackState = DefaultScrollDataState;
			m_decTrackState = DefaultScrollDataState;

			m_incArrowPointState = DefaultScrollDataState;
			// DefaultCapture is false, so both cancel flags are cleared.
			m_cancelIncArrow = DefaultCapture;
			m_cancelDecArrow = DefaultCapture;
			// An empty thumb offset and a zero mouse offset restart the sign tracking in
			// CanMoveThumbInternal.
			m_thumbOffset = DefaultThumbOffset;
			m_mouseOffset = DefaultMouseOffset;
		}

		void IInteractionItem.OnLostFocus()
		{
		}

		event HitCursorChangedEventHandler IInteractionItem.HitCursorChanged
		{
			add { }
			remove { }
		}

		private void SetCapture(bool capture)
		{
			// Without the mouse handler service, capture is left unchanged.
			IMouseHandlerService service = GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
			if (service != null)
			{
				service.Capture = capture;
			}
		}

		#endregion

		#region Event Handler
		private void OnMouseDownTimerTick(Object sender, ElapsedEventArgs e)
		{
			// Only the first tick after a press sees the short interval; from then on, ticks come
			// at the long one.
			if (m_mouseDownTimer.Interval == MouseDownTimerIntervalShort)
			{
				m_mouseDownTimer.Interval = MouseDownTimerIntervalLong;
			}

			// The branches mirror OnActivated: arrows take small steps and track parts take page
			// steps.
			if (m_incArrowState == ScrollBarState.Pressed)
			{
				IncrementValueByDeltaFactor(Action.ByMouse);
			}
			else if (m_decArrowState == ScrollBarState.Pressed)
			{
				DecrementValueByDeltaFactor(Action.ByMouse);
			}
			else if (m_incTrackState == ScrollBarState.Pressed)
			{
				// Paging stops once the thumb covers the tracked mouse point; the part returns to
				// Normal even though the button is still held.
				if (RectangleInternal.Contains(ThumbBounds, m_mouseDownLocation))
				{
					// stop when we hit the thumb
					m_mouseDownTimer.Stop();
					m_mouseDownTimer.Interval = MouseDownTimerIntervalShort;
					m_mouseDownLocation = DefaultMouseDownLocation;
					m_incTrackState = ScrollBarState.Normal;
					OnAppearanceChanged();
				}
				else
				{
					IncrementValueByDelta(Action.ByMouse);
				}
			}
			else if (m_decTrackState == ScrollBarState.Pressed)
			{
				if (RectangleInternal.Contains(ThumbBounds, m_mouseDownLocation))
				{
					// stop when we hit the thumb
					m_mouseDownTimer.Stop();
					m_mouseDownTimer.Interval = MouseDownTimerIntervalShort;
					m_mouseDownLocation = DefaultMouseDownLocation;
					m_decTrackState = ScrollBarState.Normal;
					OnAppearanceChanged();
				}
				else
				{
					DecrementValueByDelta(Action.ByMouse);
				}
			}
		}
		#endregion

		#endregion
	}
}
