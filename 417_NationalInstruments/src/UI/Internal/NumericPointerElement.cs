/*
 * Acts as the visual element of a numeric pointer. It combines a NumericControl, which holds the
 * value, range and coercion settings, with a child ScaleElement, which holds the range, divisions
 * and range fills, and exposes both through one set of properties. Setting Range writes the scale
 * first and then copies the result into the control, while property changes from both are raised
 * again as this element's own notifications. Value changes from the control come back out as
 * paired BeforeChange/AfterChange and Source events. They also drive ValueEnterRange and
 * ValueLeaveRange, which compare the fills that contain the new value with a cached list; drawing
 * goes to the NumericPointerStyle, and interaction goes to virtual hooks that subclasses override.
 */
using System;
using System.Drawing;
using System.Collections;
using NationalInstruments.Restricted;
using System.ComponentModel;
using System.Windows.Forms;
using PropertyChangedEventHandler = NationalInstruments.Restricted.PropertyChangedEventHandler;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;
namespace NationalInstruments.UI.Internal
{
	using Cursor = System.Windows.Forms.Cursor;

	internal class NumericPointerElement : ControlElement, IInteractionItem, IDefaultValueService
	{
		/// <summary>
		/// Defaults used by the constructor, ShouldSerializeValue and ResetValue, so the three stay
		/// consistent; a value counts as serializable only when it differs from its entry here.
		/// </summary>
		const bool defaultAutoDivisionSpacing=true;
		/// <summary>
		/// Many keys below are aliases of ScaleElement, NumericControl or ControlElement keys.
		/// Notifications forwarded from the scale or the control therefore carry keys that
		/// ShouldSerializeValue and ResetValue recognise directly.
		/// </summary>
		public static readonly PropertyKey PropertyAutoDivisionSpacing=ScaleElement.PropertyAutoSpacing;
		static readonly Range mpRangeDefault=new Range(0,10);
		const double defaultScaleLogBase=10;
		const ScaleType defaultScaleType=ScaleType.Linear;
		const bool defaultScaleBaseLineVisible=false;
		const bool defaultScaleVisible=true;
		const int defaultScaleBaseLineWidth=1;
		const double defaultValue=0;
		const NumericOutOfRangeMode defaultOutOfRangeMode=NumericOutOfRangeMode.ThrowException;
		const bool defaultAntiAliased=true;
		const double defaultCoercionIntervalBase=double.NaN;
		const double defaultCoercionInterval=1;
		const bool defaultToolTipsEnabled=true;
		const FormatString defaultToolTipFormat=null;
		public const Keys MovePreviousDownKey=Keys.Down;
		public const Keys MovePreviousLeftKey=Keys.Left;
		public const Keys MoveNextUpKey=Keys.Up;
		public const Keys MoveNextRightKey=Keys.Right;
		public static readonly PropertyKey PropertyRange=ScaleElement.PropertyRange;
		public static readonly PropertyKey PropertyScaleType=ScaleElement.PropertyScaleType;
		public static readonly PropertyKey PropertyScaleLogBase=ScaleElement.PropertyLogBase;
		public static readonly PropertyKey PropertyScaleBaseLineColor=ScaleElement.PropertyBaseLineColor;
		public static readonly PropertyKey PropertyScaleBaseLineVisible=ScaleElement.PropertyBaseLineVisible;
		public static readonly PropertyKey PropertyScaleBaseLineWidth=ScaleElement.PropertyBaseLineWidth;
		/// <summary>
		/// Because this aliases ControlElement.PropertyVisible, ShouldSerializeValue and ResetValue
		/// treat the generic Visible key as the scale's visibility rather than passing it to the
		/// base class.
		/// </summary>
		public static readonly PropertyKey PropertyScaleVisible=ControlElement.PropertyVisible;
		public static readonly PropertyKey PropertyValue=NumericControl.PropertyValue;
		public static readonly PropertyKey PropertyOutOfRangeMode=	NumericControl.PropertyOutOfRangeMode;
		public static readonly PropertyKey PropertyAntiAliased=new PropertyKey("AntiAliased");
		public static readonly PropertyKey PropertyPointerColor=new PropertyKey("PointerColor");
		public static readonly PropertyKey PropertyCoercionMode=	NumericControl.PropertyCoercionMode;
		public static readonly PropertyKey PropertyCoercionIntervalBase=	NumericControl.PropertyCoercionIntervalBase;
		public static readonly PropertyKey PropertyCoercionInterval=	NumericControl.PropertyCoercionInterval;
		public static readonly PropertyKey PropertyStyle=new PropertyKey("Style");
		public static readonly PropertyKey PropertyToolTipsEnabled=new PropertyKey("ToolTipsEnabled");
		public static readonly PropertyKey PropertyToolTipFormat=new PropertyKey("ToolTipFormat");
		static readonly Color defaultPointerColor= SystemColors.WindowText;
		static readonly NumericCoercionMode defaultCoercionMode=NumericCoercionMode.None;
		/// <summary>
		/// A null default style means DrawForeground and DoSnapPointer need a style to be assigned
		/// before they run.
		/// </summary>
		static readonly NumericPointerStyle defaultStyle=null;		
		public static readonly PropertyKey PropertyEditRangeNumericFormatMode=ScaleElement.PropertyEditRangeNumericFormatMode;
		public static readonly PropertyKey PropertyEditRangeDateTimeFormatMode=ScaleElement.PropertyEditRangeDateTimeFormatMode;
		public static readonly PropertyKey PropertyEditRangeElapsedTimeFormat=ScaleElement.PropertyEditRangeElapsedTimeFormat;
		static readonly NumericFormatMode defaultEditRangeFormatMode=ScaleElement.DefaultEditRangeNumericFormatMode;
		static readonly DateTimeFormatMode defaultEditRangeDateTimeFormatMode=ScaleElement.DefaultEditRangeDateTimeFormatMode;
		/// <summary>
		/// Identity keys into the Events handler list; each public event's add/remove accessors and
		/// each raising method look up the same object.
		/// </summary>
		public static readonly object EventBeforeChangeValue=new object();
		public static readonly object EventBeforeChangeValueSource=new object();
		public static readonly object EventAfterChangeValue=new object();
		public static readonly object EventAfterChangeValueSource=new object();
		public static readonly object EventCustomDivisionsChanged=new object();
		public static readonly object EventRangeFillsChanged=new object();
		public static readonly object EventValueEnterRange=new object();
		public static readonly object EventValueLeaveRange=new object();
		public static readonly object EventStyleLayoutChanged=new object();
		public static readonly object EventHitCursorChanged=new object();

		/// <summary>
		/// Holds the value, range, out-of-range mode and coercion settings; the value-related
		/// properties here only forward to it.
		/// </summary>
		INumericPointer numericPointer;
		NumericControl numericControl;

		ScaleElement scaleElement;
		ScaleLabeledDivisions majorDivisions;
		ScaleDivisions minorDivisions;
		ScaleCustomDivisionCollection customDivisions;
		ScaleRangeFillCollection rangeFills;
		/// <summary>
		/// RangeFill elements whose range contained the value at the last evaluation;
		/// SetValueRangeFills compares against it to decide which fills were entered or left.
		/// </summary>
		ArrayList valueRangeFills;

		bool antiAliased;
		Color pointerColor;
		NumericPointerStyle style;
		bool toolTipsEnabled;
		FormatString toolTipFormat;
		/// <summary>
		/// True only while OnLayoutChanged is running the base layout pass; LayoutStyle reads it to
		/// avoid starting a nested layout change.
		/// </summary>
		bool layoutChanging;
		EditRangeInfoCollection editRangeDataList;
		NumericPointerInteractionMouseCursors interactionMouseCursors;

		public NumericPointerElement (INumericPointer numericPointer)
		{
			// All construction, including the default assignments that would otherwise raise
			// property-change notifications, happens inside a scope created from this element's
			// Events list.
			using(GenericScope.CreateEventLockScope(Events))
			{
				this.numericPointer=numericPointer;
				//create numeric control in constructor to support design-time updates
				//outside of BeginInit EndInit
				numericControl = new NumericControl(NumericPointer,false);
				// The same default range is given to the control here and to the scale below, so
				// both start out agreeing before any Range setter runs.
				numericControl.Range=mpRangeDefault;
				numericControl.Value=	defaultValue;
				numericControl.OutOfRangeMode=defaultOutOfRangeMode;

				numericControl.CoercionMode=defaultCoercionMode;
				numericControl.CoercionIntervalBase=defaultCoercionIntervalBase;
				numericControl.CoercionInterval=defaultCoercionInterval;
				// The control's AfterChangeValue gets two handlers: one re-raises the value events
				// and the other updates range-fill enter/leave tracking. Dispose must remove the
				// same four handlers.
				numericControl.PropertyChanged+=new PropertyChangedEventHandler(OnNumericControlPropertyChanged);
				numericControl.BeforeChangeValue+=new BeforeChangeNumericControlValueEventHandler(OnNumericControlBeforeChangeValue);
				numericControl.AfterChangeValue+=new AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValue);
				numericControl.AfterChangeValue+=new AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValueSetValueRangeFills);

				//create scale element in constructor to support design-time updates
				//outside of BeginInit EndInit
				scaleElement =CreateScale();
				Children.Add(scaleElement);
				scaleElement.AutoSpacing=			defaultAutoDivisionSpacing;
				scaleElement.Range=					mpRangeDefault;
				scaleElement.LogBase=				defaultScaleLogBase;
				scaleElement.ScaleType=				defaultScaleType;
				scaleElement.BaseLineVisible	=	defaultScaleBaseLineVisible;
				scaleElement.Visible=				defaultScaleVisible;
				scaleElement.PropertyChanged += new PropertyChangedEventHandler(OnScalePropertyChanged);

				// The public division and collection wrappers are built over the scale's internal
				// objects, so reading or changing them acts directly on this scale.
				majorDivisions=new ScaleLabeledDivisions(scaleElement);
				minorDivisions=new ScaleDivisions(scaleElement);
				customDivisions = new ScaleCustomDivisionCollection(scaleElement.CustomDivisions);
				rangeFills= new ScaleRangeFillCollection(scaleElement.RangeFills);
				valueRangeFills = new ArrayList();

				// RangeFills.CollectionChanged also gets two handlers: one keeps valueRangeFills
				// and per-fill subscriptions in step, and the other forwards the change to
				// RangeFillsChanged subscribers.
				scaleElement.RangeFills.CollectionChanged+=new CollectionChangeEventHandler(OnRangeFillsCollectionChanged);
				scaleElement.ScaleMajorDivisions.PropertyChanged+=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
				scaleElement.ScaleMinorDivisions.PropertyChanged+=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
				// Custom divisions likewise get one handler that recoerces and hooks each
				// division's PropertyChanged, and another that forwards to CustomDivisionsChanged.
				scaleElement.CustomDivisions.CollectionChanged+=new CollectionChangeEventHandler(OnScaleElementCustomDivisionsCollectionChange);
				scaleElement.CustomDivisions.CollectionChanged+=new CollectionChangeEventHandler(OnCustomDivisionsChanged);
				scaleElement.RangeFills.CollectionChanged+=new CollectionChangeEventHandler(OnRangeFillsChanged);
				antiAliased=					defaultAntiAliased;
				pointerColor=defaultPointerColor;
				style=defaultStyle;
				this.toolTipsEnabled=			defaultToolTipsEnabled;
				this.toolTipFormat=defaultToolTipFormat;
				layoutChanging=false;
				interactionMouseCursors=new NumericPointerInteractionMouseCursors();
				
				// Only the foreground, drawn by the style, and the children, which include the
				// scale, are painted.
				DrawPhases=DrawPhases.Foreground|DrawPhases.Children;
				
				editRangeDataList = new EditRangeInfoCollection();
			}
		}
		
		protected virtual ScaleElement CreateScale()
		{
			// Factory hook for the child scale; subclasses can return a specialised ScaleElement,
			// which is then configured with the defaults in the constructor.
			return new ScaleElement(ControlElement.DefaultObject);
		}
		protected override ControlElement CreateClone()
		{
			// The clone starts with a null INumericPointer, so NumericPointer returns null on it
			// and Style.Draw receives null for that element.
			return new NumericPointerElement(null);
		}

		/// <summary>
		/// The INumericPointer of which
		/// this object is the visual element.
		/// </summary>
		protected INumericPointer NumericPointer
		{
			get
			{
				return numericPointer;
			}
		}
			
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock(this)
				{
					// Removing works with new delegate instances because delegate equality
					// compares the target and method; the list must mirror the subscriptions made
					// in the constructor.
					numericControl.PropertyChanged-=new PropertyChangedEventHandler(OnNumericControlPropertyChanged);
					numericControl.BeforeChangeValue-=new BeforeChangeNumericControlValueEventHandler(OnNumericControlBeforeChangeValue);
					numericControl.AfterChangeValue-=new AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValue);
					numericControl.AfterChangeValue-=new AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValueSetValueRangeFills);

					scaleElement.RangeFills.CollectionChanged-=new CollectionChangeEventHandler(OnRangeFillsCollectionChanged);
					scaleElement.ScaleMajorDivisions.PropertyChanged-=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
					scaleElement.ScaleMinorDivisions.PropertyChanged-=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
					scaleElement.PropertyChanged-=new PropertyChangedEventHandler(OnScalePropertyChanged);
					scaleElement.CustomDivisions.CollectionChanged-=new CollectionChangeEventHandler(OnScaleElementCustomDivisionsCollectionChange);
					scaleElement.CustomDivisions.CollectionChanged-=new CollectionChangeEventHandler(OnCustomDivisionsChanged);
					scaleElement.RangeFills.CollectionChanged-=new CollectionChangeEventHandler(OnRangeFillsChanged);

				}
			}
			// The base Dispose runs after the lock is released and also runs when disposing is
			// false.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The scale element used to draw the scale.
		/// </summary>
		protected internal ScaleElement Scale
		{
			get
			{
				return scaleElement;
			}
		}

		/// <summary>
		/// True if divisions are automatically spaced, false otherwise.  
		/// </summary>
		public bool AutoDivisionSpacing
		{
			get
			{
				// Every scale-backed property reads and writes the child scale directly. The
				// change notification comes back through OnScalePropertyChanged rather than being
				// raised here.
				return Scale.AutoSpacing;
			}
			set
			{
				Scale.AutoSpacing=value;
			}
		}
		/// <summary>
		/// The major divisions of the scale.
		/// </summary>
		public ScaleLabeledDivisions MajorDivisions
		{
			get 
			{
				return majorDivisions;
			}
		}
		/// <summary>
		/// The minor divisions of the scale.
		/// </summary>
		public ScaleDivisions MinorDivisions
		{
			get 
			{
				return minorDivisions;
			}
			
		}
		/// <summary>
		/// Custom divisions for a scale.
		/// </summary>
		public ScaleCustomDivisionCollection CustomDivisions
		{
			get 
			{
				return customDivisions;
			}
		}

		/// <summary>
		/// Edit-range areas used by SetEditRangeCursor for hit testing; this element creates the
		/// collection but does not fill it.
		/// </summary>
		public EditRangeInfoCollection EditRangeData
		{
			get
			{
				return editRangeDataList;
			}
		}

		/// <summary>
		/// Range fills for a scale.
		/// </summary>
		public ScaleRangeFillCollection RangeFills
		{
			get 
			{
				return rangeFills;
			}
		}
		/// <summary>
		/// Range fills for a scale.
		/// </summary>
		protected RangeFillCollection RangeFillsInternal
		{
			// Internal RangeFill elements, as opposed to the public ScaleRangeFill wrappers in
			// RangeFills; SetValueRangeFills iterates these.
			get 
			{
				return scaleElement.RangeFills;
			}
		}
		/// <summary>
		/// Range information for the scale.  The default value is a range of 0 to 10 inclusive.
		/// </summary>
		public Range Range
		{
			get
			{
				return Scale.Range;
			}
			set
			{
				// The control is given the range read back from the scale rather than the incoming
				// value, so both hold whatever the scale actually stored.
				Scale.Range=value;
				numericControl.Range = Scale.Range;
			}
		}
		/// <summary>
		/// The type of scaling the scale uses.  The default value is ScaleType.Linear.
		/// </summary>
		public ScaleType ScaleType
		{
			get
			{
				return Scale.ScaleType;
			}
			set
			{
				Scale.ScaleType=value;
			}
		}
		/// <summary>
		/// Logarithmic base.  The default value is 10.
		/// </summary>
		public double ScaleLogBase
		{
			get
			{
				return Scale.LogBase;
			}
			set
			{
				Scale.LogBase=value;				
			}
		}

		public Color ScaleBaseLineColor
		{
			get
			{
				return Scale.BaseLineColor;
			}
			set
			{
				Scale.BaseLineColor=value;				
			}
		}

		public bool ScaleBaseLineVisible
		{
			get
			{
				return Scale.BaseLineVisible;
			}
			set
			{
				Scale.BaseLineVisible=value;				
			}
		}
		public int ScaleBaseLineWidth
		{
			get
			{
				return Scale.BaseLineWidth;
			}
			set
			{
				Scale.BaseLineWidth=value;				
			}
		}
		/// <summary>
		/// Make the scale visible or invisible.  The default value is true (visible).
		/// </summary>
		public bool ScaleVisible
		{
			get
			{
				return Scale.Visible;
			}
			set
			{
				Scale.Visible=value;				
			}
		}

		/// <summary>
		/// Indicator value. The default value is 0.
		/// </summary>
		public double Value
		{
			get 
			{
				return numericControl.Value;
			}
			set
			{
				// Setting the value goes through the control, which applies OutOfRangeMode and
				// coercion and raises the before/after events handled further down.
				numericControl.Value=value;				
			}
		}
		/// <summary>
		/// Controls the behavior of setting the Value property to a value outside the Range.
		/// </summary>
		public NumericOutOfRangeMode OutOfRangeMode
		{
			get
			{
				return numericControl.OutOfRangeMode;
			}
			set
			{
				numericControl.OutOfRangeMode=value;
			}
		}

		/// <summary>
		/// True if displayed in antialiased mode.
		/// </summary>
		public bool AntiAliased
		{
			get
			{
				return antiAliased;
			}
			set
			{
				// Element-owned properties raise a notification only on a real change. AntiAliased
				// and PointerColor request a repaint, Style requests a layout, and the tooltip
				// settings raise only the property notification.
				if (antiAliased != value)
				{
					antiAliased=value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyAntiAliased);
				}
			}
		}
		
		public Color PointerColor
		{
			get
			{
				return pointerColor;
			}
			set
			{
				if (pointerColor != value)
				{
					pointerColor=value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyPointerColor);
				}
			}
		}
		/// <summary>
		/// Mode setting for coercion.  The default value is none.
		/// </summary>
		public NumericCoercionMode CoercionMode
		{
			get
			{
				return numericControl.CoercionMode;
			}
			set
			{
				numericControl.CoercionMode=value;
			}
		}
		/// <summary>
		/// If coercion is on, this intervalBase property is used for coercion.
		/// Can be positive or negative number.
		/// The default value is NaN.
		/// </summary>
		public double CoercionIntervalBase
		{
			get
			{
				return numericControl.CoercionIntervalBase;
			}
			set
			{
				numericControl.CoercionIntervalBase=value;
			}
		}		
		/// <summary>
		/// If coercion mode is set to coerce to an Interval, the CoercionInterval property is used.
		/// The default value is 1.  
		/// </summary>
		public double CoercionInterval
		{
			get
			{
				return numericControl.CoercionInterval;
			}
			set
			{
				numericControl.CoercionInterval=value;
			}
		}
		public NumericPointerStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				if (style!=value)
				{
					style=value;
					OnLayoutChanged();
					OnPropertyChanged(PropertyStyle);
				}
			}
		}
		/// <summary>
		/// True if a tooltip showing the Value will be displayed on mouse-over, false otherwise.
		/// The default value is true.
		/// </summary>
		public bool ToolTipsEnabled
		{
			get
			{
				return toolTipsEnabled;
			}
			set
			{
				if (toolTipsEnabled != value)
				{
					toolTipsEnabled=value;
					OnPropertyChanged(PropertyToolTipsEnabled);
				}
			}
		}
		/// <summary>
		/// The format string used to format the tooltip.  The default value is null, which means
		/// the label format of the major divisions will be used.
		/// </summary>
		public FormatString ToolTipFormat
		{
			get
			{
				// A null field means the tooltip follows the major divisions' label format, so the
				// getter never returns null unless that format is null; ShouldSerializeValue
				// therefore tests the field, not this getter.
				if (toolTipFormat == null)
				{
					return Scale.ScaleMajorDivisions.LabelFormat;
				}
				return toolTipFormat;		
			}
			set
			{
				if (toolTipFormat!=value)
				{
					toolTipFormat=value;
					OnPropertyChanged(PropertyToolTipFormat);
				}
			}
		}
		
		/// <summary>
		///	Mode setting for edit range numeric text formatting. 
		/// </summary>
		public NumericFormatMode EditRangeNumericFormatMode
		{
			get
			{
				return Scale.EditRangeNumericFormatMode;
			}
			set
			{
				Scale.EditRangeNumericFormatMode=value;
			}
		}
		
		/// <summary>
		///	Mode setting for edit range date/time text formatting. 
		/// </summary>
		public DateTimeFormatMode EditRangeDateTimeFormatMode
		{
			get
			{
				return Scale.EditRangeDateTimeFormatMode;
			}
			set
			{
				Scale.EditRangeDateTimeFormatMode=value;
			}
		}

		/// <summary>
		/// Elapsed time format string for the edit range.
		/// </summary>
		public FormatString EditRangeElapsedTimeFormat
		{
			get
			{
				return Scale.EditRangeElapsedTimeFormat;
			}
			set
			{
				Scale.EditRangeElapsedTimeFormat=value;				
			}
		}


		bool LayoutChanging
		{
			get
			{
				return layoutChanging;
			}
			set
			{
				// The equality check only avoids redundant writes; no notification is attached to
				// this flag.
				if (layoutChanging != value)
				{
					layoutChanging=value;
				}
			}
		}

		public NumericPointerInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				return interactionMouseCursors;
			}
		}

		//Set the default TickVisible property of the minor divisions to true.  This causes
		//them to be on by default.
		object IDefaultValueService.GetDefaultValue(object context, object propertyKey)
		{
			// Supplies true as the default for the minor divisions' TickVisible, so minor ticks
			// start visible; null for every other context or key means no override from this
			// element.
			if (Scale != null && context == Scale.MinorDivisions && propertyKey == ScaleElement.DivisionBase.PropertyTickVisible)
			{
				return true;
			}
			return null;
		}

		#region PropertyMethods

		/// <summary>
		/// Each branch returns true when the current value differs from its default. Base-line
		/// color is delegated to the scale, and unknown keys fall through to the base class.
		/// </summary>
		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyAutoDivisionSpacing)
			{
				return !AutoDivisionSpacing;
			}
			else if (propertyKey==PropertyRange)
			{
				return !Range.Equals(mpRangeDefault);
			}
			else if (propertyKey==PropertyScaleType)
			{
				return ScaleType!=defaultScaleType;
			}
			else if (propertyKey==PropertyScaleLogBase)
			{
				return ScaleLogBase!=defaultScaleLogBase;
			}
			else if (propertyKey==PropertyScaleBaseLineColor)
			{
				return Scale.ShouldSerializeValue(propertyKey);
			}
			else if (propertyKey==PropertyScaleBaseLineVisible)
			{
				return ScaleBaseLineVisible;
			}
			else if (propertyKey==PropertyScaleBaseLineWidth)
			{
				return ScaleBaseLineWidth!=defaultScaleBaseLineWidth;
			}
			else if (propertyKey==PropertyScaleVisible)
			{
				return !ScaleVisible;
			}
			else if (propertyKey==PropertyValue)
			{
				return Value!=defaultValue;
			}
			else if (propertyKey==PropertyOutOfRangeMode)
			{
				return OutOfRangeMode!=defaultOutOfRangeMode;
			}
			else if (propertyKey==PropertyAntiAliased)
			{
				return !AntiAliased;
			}
			else if (propertyKey==PropertyPointerColor)
			{
				return PointerColor!=defaultPointerColor;
			}
			else if (propertyKey==PropertyCoercionMode)
			{
				return CoercionMode!=defaultCoercionMode;
			}
			else if (propertyKey==PropertyCoercionIntervalBase)
			{
				return CoercionIntervalBase!=Range.Minimum;
			}
			else if (propertyKey==PropertyCoercionInterval)
			{
				return CoercionInterval!=defaultCoercionInterval;
			}
			else if (propertyKey==PropertyStyle)
			{
				return Style!=defaultStyle;
			}
			else if (propertyKey==PropertyToolTipsEnabled)
			{
				return ToolTipsEnabled != defaultToolTipsEnabled;
			}
			else if (propertyKey==PropertyToolTipFormat)
			{
				// Tests the backing field because the getter substitutes the major-division label
				// format for null.
				return toolTipFormat != null;
			}
			else if (propertyKey==PropertyEditRangeNumericFormatMode)
			{
				return !(EditRangeNumericFormatMode.Equals(defaultEditRangeFormatMode));
			}
			else if (propertyKey==PropertyEditRangeDateTimeFormatMode)
			{
				return !(EditRangeDateTimeFormatMode.Equals(defaultEditRangeDateTimeFormatMode));
			}
			else if (propertyKey==PropertyEditRangeElapsedTimeFormat)
			{
				// Compares the Format and Mode members instead of the objects, so an equal but
				// separate FormatString is still treated as the default.
				return ((EditRangeElapsedTimeFormat.Format != ScaleElement.DefaultEditRangeElapsedTimeFormat.Format) ||
						(EditRangeElapsedTimeFormat.Mode != ScaleElement.DefaultEditRangeElapsedTimeFormat.Mode));
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		/// <summary>
		/// Each branch writes the default through the public setter, so the usual change
		/// notifications and recoercion run; base-line color is reset by the scale.
		/// </summary>
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyAutoDivisionSpacing)
			{
				AutoDivisionSpacing=defaultAutoDivisionSpacing;
			}
			else if (propertyKey==PropertyRange)
			{
				Range=mpRangeDefault;
			}
			else if (propertyKey==PropertyScaleType)
			{
				ScaleType=defaultScaleType;
			}
			else if (propertyKey==PropertyScaleLogBase)
			{
				ScaleLogBase=defaultScaleLogBase;
			}
			else if (propertyKey==PropertyScaleBaseLineColor)
			{
				Scale.ResetValue(propertyKey);
			}
			else if (propertyKey==PropertyScaleBaseLineVisible)
			{
				ScaleBaseLineVisible=defaultScaleBaseLineVisible;
			}
			else if (propertyKey==PropertyScaleBaseLineWidth)
			{
				ScaleBaseLineWidth=defaultScaleBaseLineWidth;
			}
			else if (propertyKey==PropertyScaleVisible)
			{
				ScaleVisible=defaultScaleVisible;
			}
			else if (propertyKey==PropertyValue)
			{
				Value=defaultValue;
			}
			else if (propertyKey==PropertyOutOfRangeMode)
			{
				OutOfRangeMode=defaultOutOfRangeMode;
			}
			else if (propertyKey==PropertyAntiAliased)
			{
				AntiAliased=defaultAntiAliased;
			}
			else if (propertyKey==PropertyPointerColor)
			{
				PointerColor=  defaultPointerColor;
			}
			else if (propertyKey==PropertyCoercionMode)
			{
				CoercionMode=defaultCoercionMode;
			}
			else if (propertyKey==PropertyCoercionIntervalBase)
			{
				// Resets to NaN, the constructor default.
				CoercionIntervalBase=defaultCoercionIntervalBase;
			}
			else if (propertyKey==PropertyCoercionInterval)
			{
				CoercionInterval=defaultCoercionInterval;
			}
			else if (propertyKey==PropertyStyle)
			{
				Style=defaultStyle;
			}
			else if (propertyKey==PropertyToolTipsEnabled)
			{
				ToolTipsEnabled=defaultToolTipsEnabled;
			}
			else if (propertyKey==PropertyToolTipFormat)
			{
				ToolTipFormat=defaultToolTipFormat;
			}
			else if (propertyKey==PropertyEditRangeNumericFormatMode)
			{
				EditRangeNumericFormatMode=defaultEditRangeFormatMode;
			}
			else if (propertyKey==PropertyEditRangeDateTimeFormatMode)
			{
				EditRangeDateTimeFormatMode=defaultEditRangeDateTimeFormatMode;
			}
			else if (propertyKey==PropertyEditRangeElapsedTimeFormat)
			{
				EditRangeElapsedTimeFormat=ScaleElement.DefaultEditRangeElapsedTimeFormat;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
		#endregion

		public override void BeginInit()
		{
			// The base element enters initialisation before the control, and EndInit likewise ends
			// the base first and then the control.
			base.BeginInit();
			numericControl.BeginInit();
		}
		
		public override void EndInit()
		{
			base.EndInit();
			numericControl.EndInit();
		}
        /// <summary>
        /// The action is handed to the control, which passes it through to the value-change events
        /// and, from there, to the range-fill enter/leave arguments.
        /// </summary>
        public void SetValue(double value, Action action)
		{
			numericControl.SetValue(value,action);
		}
        public void SetValueFromSource(double value, Action action)
		{
			numericControl.SetValueFromSource(value,action);
		}
		protected virtual void OnScalePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes raised by the child scale itself, and only for the keys this element
			// exposes, are re-raised. Since those keys are aliases, listeners see the element's
			// own property keys.
			if (sender == Scale)
			{
				PropertyKey propertyKey=e.PropertyKey;
				if (propertyKey == ScaleElement.PropertyAutoSpacing ||
					propertyKey == ScaleElement.PropertyEditRangeNumericFormatMode ||
					propertyKey == ScaleElement.PropertyEditRangeDateTimeFormatMode ||
					propertyKey == ScaleElement.PropertyEditRangeElapsedTimeFormat ||
					propertyKey == ScaleElement.PropertyRange ||
					propertyKey == ScaleElement.PropertyScaleType ||
					propertyKey == ScaleElement.PropertyLogBase ||
					propertyKey == ScaleElement.PropertyBaseLineColor ||
					propertyKey == ScaleElement.PropertyBaseLineVisible ||
					propertyKey == ScaleElement.PropertyBaseLineWidth ||
					propertyKey == ControlElement.PropertyVisible)
				{
					OnPropertyChanged(propertyKey);
				}
			}
		}

		void OnScaleDivisionsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Changes to label or tick visibility, base or interval of any division can change the
			// set of values coercion snaps to, so the current value is coerced again.
			if (ScaleElement.DivisionBase.PropertyLabelVisible == e.PropertyKey ||
				ScaleElement.DivisionBase.PropertyTickVisible == e.PropertyKey ||
				ScaleElement.Divisions.PropertyBase == e.PropertyKey ||
				ScaleElement.Divisions.PropertyInterval == e.PropertyKey)
			{
				OnNumericControlCoerceValue();
			}
		}

		void OnScaleElementCustomDivisionsCollectionChange(object sender, CollectionChangeEventArgs e)
		{
			// Recoercion comes first because adding or removing a custom division changes the
			// coercion targets. Then each added division is hooked so later edits recoerce, and
			// removed ones are unhooked; other actions change no subscriptions.
			OnNumericControlCoerceValue();
			ScaleElement.CustomDivision customDivision =e.Element as ScaleElement.CustomDivision;
			if (customDivision != null)
			{
				switch(e.Action)
				{
					case CollectionChangeAction.Add:
						customDivision.PropertyChanged+=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
						break;
					case CollectionChangeAction.Remove:
						customDivision.PropertyChanged-=new PropertyChangedEventHandler(OnScaleDivisionsPropertyChanged);
						break;
				}
			}
		}


		/// <summary>
		/// When the value is changed, this method is called before the actual value
		/// is changed.
		/// </summary>
		/// <param name="e">
		/// The arguments for the event.</param>
		void OnValueBeforeChanged(BeforeChangeNumericValueEventArgs e)
		{
			// The four raising methods share one pattern: look up the handler chain by its key and
			// call it only when one is attached.
			BeforeChangeNumericValueEventHandler h=(BeforeChangeNumericValueEventHandler)Events[EventBeforeChangeValue];
			if (h != null)
			{
				h(this,e);
			}
		}
		/// <summary>
		/// Called before the value is changed because of an external source.
		/// </summary>
		/// <param name="e">The event args.</param>
		void OnValueBeforeChangedFromSource(BeforeChangeNumericValueEventArgs e)
		{
			BeforeChangeNumericValueEventHandler h=(BeforeChangeNumericValueEventHandler)Events[EventBeforeChangeValueSource];
			if (h != null)
			{
				h(this,e);
			}
		}
		/// <summary>
		/// When the value is changed, this method is called after the actual value
		/// is changed.
		/// </summary>
		/// <param name="e">
		/// The arguments for the event.</param>
		void OnValueChanged(AfterChangeNumericValueEventArgs e)
		{
			
			AfterChangeNumericValueEventHandler h=(AfterChangeNumericValueEventHandler)Events[EventAfterChangeValue];
			if (h != null)
			{
				h(this,e);
			}
		}
		/// <summary>
		/// Called after the value is changed because of an external source.
		/// </summary>
		/// <param name="e">The event args.</param>
		void OnValueChangedFromSource(AfterChangeNumericValueEventArgs e)
		{
			AfterChangeNumericValueEventHandler h=(AfterChangeNumericValueEventHandler)Events[EventAfterChangeValueSource];
			if (h != null)
			{
				h(this,e);
			}
		}

		void OnCustomDivisionsChanged(object sender, CollectionChangeEventArgs e)
		{
			CollectionChangeEventHandler h=(CollectionChangeEventHandler)Events[EventCustomDivisionsChanged];
			if (h != null)
			{
				// Subscribers receive the division's Object, the public-facing counterpart, rather
				// than the internal ScaleElement.CustomDivision.
				h(this,new CollectionChangeEventArgs(
					e.Action, (e.Element as ScaleElement.CustomDivision).Object));
			}
		}

		void OnRangeFillsChanged(object sender, CollectionChangeEventArgs e)
		{
			CollectionChangeEventHandler h=(CollectionChangeEventHandler)Events[EventRangeFillsChanged];
			if (h != null)
			{
				// Unlike the custom-division event, the original arguments are forwarded
				// unchanged, so Element is the internal RangeFill.
				h(this,e);
			}
		}

		void OnRangeFillsCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			// A newly added fill joins valueRangeFills at once if it already contains the current
			// value. No enter event is raised for it here, but later comparisons treat it as
			// already entered.
			RangeFill rangeFill  = e.Element as RangeFill;
			switch(e.Action)
			{
				case CollectionChangeAction.Add:
				
					if (rangeFill.Range.Contains(this.Value)) 
						valueRangeFills.Add(rangeFill);
					// Each fill's PropertyChanged is hooked so a change to its range re-evaluates
					// membership; removal unhooks it.
					rangeFill.PropertyChanged+=new PropertyChangedEventHandler(OnScaleRangeFillElementPropertyChanged);
					break;
				case CollectionChangeAction.Remove:
					if (valueRangeFills.Contains(rangeFill)) 
						valueRangeFills.Remove(rangeFill);
					rangeFill.PropertyChanged-=new PropertyChangedEventHandler(OnScaleRangeFillElementPropertyChanged);
					break;
			}
		}
	
		void OnScaleRangeFillElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyKey==RangeFill.PropertyRange)
			{
				// A fill's range changed while the value stayed put, so membership is recomputed
				// with the current value and reported as Programmatic.
				SetValueRangeFills(this.Value, Action.Programmatic);
			}
		}

		void OnNumericControlAfterChangeValueSetValueRangeFills(object sender, AfterChangeNumericControlValueEventArgs e)
		{
			SetValueRangeFills(e.NewValue, e.Action);
		}
		void OnNumericControlPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyKey==PropertyValue)
			{
				OnAppearanceChanged();
			}
			// Value changes also trigger a repaint. Every key except the control's range is
			// re-raised, because the Range setter has already caused the scale to report that
			// change through OnScalePropertyChanged.
			if (e.PropertyKey != NumericControl.PropertyRange)
				OnPropertyChanged(e);
		}
		void OnNumericControlBeforeChangeValue(object sender, BeforeChangeNumericControlValueEventArgs e)
		{			
			// A copy of the arguments is built with Action.Programmatic. External-source changes
			// send that copy to BeforeChangeValue and the original to BeforeChangeValueSource;
			// internal changes do the reverse. Cancel from the first event is carried over, and
			// the second event is skipped once it is cancelled.
			BeforeChangeNumericValueEventArgs args=new BeforeChangeNumericValueEventArgs(e.OldValue,e.NewValue, Action.Programmatic, e.Cancel);
			if (e.ExternalSource)
			{
				OnValueBeforeChanged(args);
				// The copy's Cancel must be written back because only the control's own arguments
				// are seen by the control when it decides whether to apply the change.
				e.Cancel=args.Cancel;
				if (!e.Cancel)
				{
					OnValueBeforeChangedFromSource(e);
				}
			}
			else
			{
				OnValueBeforeChanged(e);
				if (!e.Cancel)
				{
					OnValueBeforeChangedFromSource(args);
					// Copies back any cancellation from the Source subscribers into the control's
					// arguments.
					e.Cancel=args.Cancel;
				}
			}
		}

		void OnNumericControlAfterChangeValue(object sender, AfterChangeNumericControlValueEventArgs e)
		{
			// Mirrors the before-change routing: the original arguments go to the Source event for
			// external changes and to AfterChangeValue otherwise, with the Programmatic copy going
			// to the other event.
			AfterChangeNumericValueEventArgs args=new AfterChangeNumericValueEventArgs(e.OldValue,e.NewValue, Action.Programmatic);
			if (e.ExternalSource)
			{
				OnValueChanged(args);
				OnValueChangedFromSource(e);
			}
			else
			{
				OnValueChanged(e);
				OnValueChangedFromSource(args);
			}
		}
		protected override void OnLayoutChanged(EventArgs e, bool raiseAppearanceChanged)
		{
			// The flag is set only around the base pass, so LayoutStyle called during that pass
			// sees LayoutChanging as true; after disposal, layout requests are ignored.
			if (!IsDisposed)
			{
				LayoutChanging=true;
				base.OnLayoutChanged(e, raiseAppearanceChanged);
				LayoutChanging=false;
			}

		}
		internal override void Layout (LayoutArgs layoutArgs)
		{
			base.Layout (layoutArgs);
			// We lay everything out in our own bounds
			Bounds=layoutArgs.ClientRectangle;
		}

		protected override void DrawForeground(ComponentDrawArgsInternal args)
		{
			base.DrawForeground(args);
			Graphics g = args.Graphics;
			Rectangle bounds = args.Bounds;
			// Drawing is clipped to the element bounds before the style renders the pointer at the
			// current Value.
			using(GraphicsScope.CreateClipScope(g,bounds))
			{
				Style.Draw(NumericPointer,new NumericPointerStyleDrawArgs(g,bounds),Value);
			}
		}

		/// <summary>
		///Sets the given style and returns the previous style, or null if the style
		///did not change.
		/// </summary>
		protected NumericPointerStyle SetStyle(NumericPointerStyle style)
		{
			// Swaps the style without raising layout or property notifications, unlike the Style
			// setter. It returns the previous style only when the style actually changed, and null
			// when it stayed the same.
			NumericPointerStyle oldStyle=null;
			if (Style != style)
			{
				oldStyle=Style;
				this.style=style;
			}
			return oldStyle;
		}

		/// <summary>
		///Revert the style set to a new one in SetStyle.
		/// </summary>
		protected void RevertSetStyle(NumericPointerStyle defaultStyle)
		{
			// Passing the result of SetStyle restores the previous style only if SetStyle changed
			// it; null leaves the current style in place, and no notification is raised either
			// way.
			if (defaultStyle != null)
			{
				style=defaultStyle;
			}
		}

		protected bool LayoutStyle(NumericPointerStyle defaultStyle, Rectangle bounds)
		{
			// A non-null argument, which is SetStyle's result, means the style was swapped, so a
			// layout is needed even when bounds are equal.
			bool changed= Bounds != bounds || (defaultStyle != null);
			if (changed)
			{
				// StyleLayoutChanged is still raised during an ongoing layout pass, but false is
				// returned. RevertLayoutStyle then does not start a nested OnLayoutChanged from
				// inside one.
				if (LayoutChanging)
				{
					changed=false;
				}
				OnStyleLayoutChanged(bounds);
			}
			return changed;
		}

		protected void RevertLayoutStyle(bool revert)
		{
			if (revert)
			{
				// Requests a layout change without an appearance change, intended to be passed
				// LayoutStyle's result.
				OnLayoutChanged(false);
			}
		}
		protected virtual void OnStyleLayoutChanged(NumericPointerStyleLayoutChangedEventArgs e)
		{
			NumericPointerStyleLayoutChangedEventHandler h=(NumericPointerStyleLayoutChangedEventHandler) Events[EventStyleLayoutChanged];
			if (h != null)
			{
				h(this,e);
			}
		}
		protected void OnStyleLayoutChanged(Rectangle bounds)
		{
			OnStyleLayoutChanged(new NumericPointerStyleLayoutChangedEventArgs(bounds));
		}

		/// <summary>
		/// Stepping is done by the control: the value moves to the neighbouring value under its
		/// coercion settings, and the bool reports its result.
		/// </summary>
		public bool MovePrevious()
		{
			return numericControl.MovePrevious();
		}
		public bool MoveNext()
		{
			return numericControl.MoveNext();
		}
		public bool MovePreviousFromSource(Action action)
		{
			return numericControl.MovePreviousFromSource(action);
		}
		public bool MoveNextFromSource(Action action)
		{
			return numericControl.MoveNextFromSource(action);
		}
		/// <summary>
		/// Returns the division data of the scale.
		/// </summary>
		public double[] GetDivisionData()
		{
			return Scale.GetDivisionData();
		}
		/// <summary>
		/// Sets the mouse cursor through the ICursorService, if one is available.
		/// </summary>
		protected bool SetCursor(Cursor cursor)
		{
			// Returns false, leaving the cursor untouched, when no ICursorService is available
			// from this element's services.
			bool set=false;
			ICursorService cursorService=GetService(typeof(ICursorService)) as ICursorService;
			if (cursorService != null)
			{
				cursorService.Cursor=cursor;
				set=true;
			}
			return set;
		}

		bool IInteractionItem.HitTest(int x, int y)
		{
			return HitTestInternal(x,y);
		}
		/// <summary>
		/// The base element hits nothing and sets no cursor. Subclasses override these hooks to
		/// make the pointer interactive.
		/// </summary>
		protected virtual bool HitTestInternal(int x, int y)
		{
			return false;
		}
		
		bool IInteractionItem.SetHitCursor(int x, int y)
		{
			return SetHitCursor(x,y);
		}
		
		protected virtual bool SetHitCursor(int x, int y)
		{
			return false;
		}

		protected virtual bool SetHitCursorOnDrag()
		{
			// Drag and snap cursors come from InteractionMouseCursors; subclasses can override the
			// OnDrag/OnSnap variants to choose other cursors.
			return SetDragCursor();
		}
		protected virtual bool SetHitCursorOnSnap()
		{
			return SetSnapCursor();
		}
		protected bool SetDragCursor()
		{
			return SetCursor(InteractionMouseCursors.Drag);
		}
		protected bool SetSnapCursor()
		{
			return SetCursor(InteractionMouseCursors.Snap);
		}

		protected bool SetEditRangeCursor(int x, int y)
		{
			bool set= false;
			EditRangeInfoCollection editRangeData = EditRangeData;
			// The first edit-range area containing the point wins. The result reports the hit even
			// if SetCursor found no cursor service.
			foreach (EditRangeInfo ei in editRangeData) 
			{
				if(RectangleInternal.Contains(ei.Bounds, new Point(x,y)))
				{
					set = true;
					SetCursor(InteractionMouseCursors.EditRange);
					break;
				}			
			}
			return set;
		}

		void IInteractionItem.OnActivated (int x, int y)
		{
			OnActivated(x,y);
		}

		protected virtual void OnActivated(int x, int y)
		{}

		protected virtual bool SetCursorOnDragActivated()
		{
			return SetDragActiveCursor();
		}
		protected virtual bool SetCursorOnSnapActivated()
		{
			return SetSnapActiveCursor();
		}
		protected bool SetDragActiveCursor()
		{
			return SetCursor(InteractionMouseCursors.Dragging);
		}
		protected bool SetSnapActiveCursor()
		{
			return SetCursor(InteractionMouseCursors.Snapping);
		}

		protected virtual void OnDragActivated(int x, int y)
		{}
		
		protected virtual void DoDragActivated(int x, int y)		{}
		
		protected virtual void OnSnapActivated(int x, int y)
		{}

		/// <summary>
		/// By default a drag that starts in snap mode is handled like a plain drag activation.
		/// </summary>
		protected virtual void OnDragActivatedOnSnap(int x, int y)
		{
			DoDragActivated(x,y);
		}


		protected virtual void SnapPointer (int x, int y)
		{
			DoSnapPointer(x,y);
		}

		protected void DoSnapPointer(int x, int y)
		{
			// The style converts the pixel position within Bounds into a scale value. Setting it
			// through SetValue with ByMouse applies the control's range and coercion rules and
			// raises the value-change events.
			SetValue(Style.InverseMapValue(NumericPointer,Bounds,x,y), Action.ByMouse);
		}

		void IInteractionItem.OnActiveMove(int x, int y)
		{
			OnActiveMove(x,y);
		}		
		protected virtual void OnActiveMove(int x, int y)
		{}
		
		protected virtual void DragPointer(int x, int y)
		{}
		protected virtual void DragPointerOnSnap(int x, int y)
		{}
		protected virtual void DoDragPointer(int x, int y)
		{}
		
		void IInteractionItem.OnDeactivated(int x, int y)
		{
			// Interaction state is cleared before the subclass deactivation hook runs; losing
			// focus clears it without calling that hook.
			ResetInteraction();
			OnDeactivated(x,y);
		}
		protected virtual void ResetInteraction()
		{}
		
		protected virtual void OnDeactivated(int x, int y)
		{}

		public virtual void OnKeyDown(Keys keyCode)
		{}
		
		public virtual void OnMouseWheel(int x, int y, int delta)
		{}

		public void UpdateRange(string newLabel, double oldValue, EditRangeValue editRangeValue)
		{
			// An empty label leaves the range unchanged, as do text that the scale cannot parse
			// and a parsed value from which the scale derives no new range.
			if (newLabel.Length>0)
			{
				double newTickLabel;
				bool enteredNewValue=Scale.TryParseEditRangeLabel(newLabel,out newTickLabel);
				Range newRange;
				if (enteredNewValue &&
					Scale.CalculateNewRange(oldValue,newTickLabel, editRangeValue,out newRange))
				{
					// Goes through the Range setter, so the scale and the numeric control both
					// receive the new range.
					Range=newRange;					
				}
			}
		}

		protected virtual void OnHitCursorChanged(int x, int y)
		{
			HitCursorChangedEventHandler h=(HitCursorChangedEventHandler)Events[EventHitCursorChanged];
			if (h != null)
			{
				h(this,new HitCursorChangedEventArgs(x,y));
			}
		}
	
		void IInteractionItem.OnLostFocus()
		{
			ResetInteraction();
		}
		/// <summary>
		/// Event accessors store handlers in the Events list under the static keys above, which is
		/// where the raising methods read them back.
		/// </summary>
		public event BeforeChangeNumericValueEventHandler BeforeChangeValue
		{
			add
			{
				AddEventHandler(EventBeforeChangeValue, value);
			}
			remove
			{
				RemoveEventHandler(EventBeforeChangeValue, value);
			}
		}

		public event BeforeChangeNumericValueEventHandler BeforeChangeValueSource
		{
			add
			{
				AddEventHandler(EventBeforeChangeValueSource, value);
			}
			remove
			{
				RemoveEventHandler(EventBeforeChangeValueSource, value);
			}
		}

		public event AfterChangeNumericValueEventHandler AfterChangeValue
		{
			add
			{
				AddEventHandler(EventAfterChangeValue, value);
			}
			remove
			{
				RemoveEventHandler(EventAfterChangeValue, value);
			}
		}

		public event AfterChangeNumericValueEventHandler AfterChangeValueSource
		{
			add
			{
				AddEventHandler(EventAfterChangeValueSource, value);
			}
			remove
			{
				RemoveEventHandler(EventAfterChangeValueSource, value);
			}
		}
		public event CollectionChangeEventHandler CustomDivisionsChanged
		{
			add
			{
				AddEventHandler(EventCustomDivisionsChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventCustomDivisionsChanged, value);
			}
		}
		public event CollectionChangeEventHandler RangeFillsChanged
		{
			add
			{
				AddEventHandler(EventRangeFillsChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventRangeFillsChanged, value);
			}
		}

		public event ScaleRangeFillEventHandler ValueEnterRange
		{
			add
			{
				AddEventHandler(EventValueEnterRange, value);
			}
			remove
			{
				RemoveEventHandler(EventValueEnterRange, value);
			}
		}
		public event ScaleRangeFillEventHandler ValueLeaveRange
		{
			add
			{
				AddEventHandler(EventValueLeaveRange, value);
			}
			remove
			{
				RemoveEventHandler(EventValueLeaveRange, value);
			}
		}
		public event NumericPointerStyleLayoutChangedEventHandler StyleLayoutChanged
		{
			add
			{
				AddEventHandler(EventStyleLayoutChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventStyleLayoutChanged, value);
			}
		}
		public event HitCursorChangedEventHandler HitCursorChanged
		{
			add
			{
				AddEventHandler(EventHitCursorChanged, value);
			}
			remove
			{
				RemoveEventHandler(EventHitCursorChanged, value);
			}
		}

		void OnNumericControlCoerceValue()
		{
			// Re-applies the current coercion settings to the value, for example after the
			// divisions that coercion may snap to have changed.
			numericControl.CoerceValue();
		}
   		protected double GetPreviousValue()
		{
			return numericControl.GetPreviousValue();
		}
		protected double GetNextValue()
		{
			return numericControl.GetNextValue();
		}

		/// <summary>
		/// Raises the <see cref="ControlElement.PropertyChanged">PropertyChanged</see> event.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Subscribers are notified before recoercion, so a coerced value change raises its own
			// events after this notification.
			base.OnPropertyChanged(e);

			// If there is a property change in the scales, the coercion may need updating
			if (e.PropertyKey == PropertyAutoDivisionSpacing || e.PropertyKey == PropertyScaleVisible || e.PropertyKey == PropertyScaleType)
				OnNumericControlCoerceValue();
		}

		void SetValueRangeFills(double newValue, Action action)
		{
			ScaleRangeFillEventHandler enterRangeEventHandler =(ScaleRangeFillEventHandler)Events[EventValueEnterRange];
			ScaleRangeFillEventHandler leaveRangeEventHandler =(ScaleRangeFillEventHandler)Events[EventValueLeaveRange];
			// Nothing is computed when neither enter nor leave has subscribers, and
			// valueRangeFills is then left as it was until an evaluation with subscribers happens.
			if (enterRangeEventHandler != null || leaveRangeEventHandler!= null)
			{
				ArrayList rangeFillsRange = new ArrayList();
				foreach(RangeFill aRange in this.RangeFillsInternal)
				{
					if(aRange.Range.Contains(newValue) == true)
						rangeFillsRange.Add(aRange);				
				}

				// Partitions the cached fills against the fills that contain the new value.
				// Example: fills A [0,3], B [2,5] and C [6,8] with cache {A}, and the value moves
				// to 2.5; the new set is {A,B}, both is {A}, onlyInOld is empty, and so no leave
				// event fires.
				ArrayList bothInOldAndNew = new ArrayList();
				ArrayList onlyInOld = new ArrayList();
				foreach (RangeFill rangeFill in valueRangeFills)		
				{
					if(rangeFillsRange.Contains(rangeFill))
						bothInOldAndNew.Add(rangeFill);
					else
						onlyInOld.Add(rangeFill);
				}
				// leaving old
				if (leaveRangeEventHandler != null)
				{
					// Leave is raised only when at least one fill was left, with the public
					// ScaleRangeFill wrappers of those fills.
					ScaleRangeFill[] newRangeFillsInValueRanges=new ScaleRangeFill[onlyInOld.Count];
					if (newRangeFillsInValueRanges.Length != 0)
					{
						for(int i = 0; i < newRangeFillsInValueRanges.Length; i++)
						{
							newRangeFillsInValueRanges[i]=(onlyInOld[i] as RangeFill).Object as ScaleRangeFill;
						}		
						leaveRangeEventHandler(this, new ScaleRangeFillEventArgs(newValue, newRangeFillsInValueRanges, action));
					}
				}
				//entering new
				if (enterRangeEventHandler != null)
				{
					// Entered fills are those containing the new value that were not already
					// cached. In the example this is 2 - 1 = 1 slot, filled with B.
					ScaleRangeFill[] newRangeFillsInValueRanges=new ScaleRangeFill[rangeFillsRange.Count - bothInOldAndNew.Count];
					if (newRangeFillsInValueRanges.Length != 0)
					{
						int j = 0;
						for(int i = 0; i < rangeFillsRange.Count; i++)
						{
							RangeFill value = (rangeFillsRange[i] as RangeFill);
							if(bothInOldAndNew.Contains(value) == false)
							{
								newRangeFillsInValueRanges[j++] = value.Object as ScaleRangeFill;
							}
						}
						enterRangeEventHandler(this, new ScaleRangeFillEventArgs(newValue, newRangeFillsInValueRanges, action));
					}
				}

				// The cache is replaced by the fills that contain the new value, becoming {A,B} in
				// the example, ready for the next comparison.
				valueRangeFills.Clear();
				foreach(RangeFill rangeFill in rangeFillsRange)
				{
					valueRangeFills.Add(rangeFill);
				}
			}
		}
	}
}
