/*
 * Scale is an abstract public wrapper: each property checks that the object is not disposed,
 * validates the incoming value, then reads or writes the matching value on a ScaleElement taken
 * from the inherited Element. Each ShouldSerializeX/ResetX pair hands the element a property key,
 * so the element decides whether a value differs from its default and restores it. Range
 * notifications travel from the element's RangeChanged through ScaleElement_RangeChanged and
 * OnRangeChanged to RaiseEvent. The handlers that RaiseEvent calls are the ones registered through
 * the public RangeChanged accessors under the same EventRangeChanged key. The constructor
 * subscribes to the element and Dispose unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments;
using NationalInstruments.UI.Internal;
namespace NationalInstruments.UI
{
#region Type
	#region Class Scale
	/// <summary>
	/// Holds no state of its own besides the element subscription; CreateElement below supplies the
	/// ScaleElement that all members read through.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("\\{Range={Range}}")]
	public abstract class Scale : ControlEntity
	{
		#region Constructors/Destructors
		
		/// <summary>
		/// Constructor for when you are creating an instance of this class.
		/// </summary>
		protected Scale()
		{
			// Element must already be a ScaleElement here, otherwise the cast yields null and this
			// line throws NullReferenceException; Dispose removes this same handler.
			ScaleElement.RangeChanged += ScaleElement_RangeChanged;
		}
		
		#endregion

		#region Properties
		
		private ScaleElement ScaleElement
		{
			// The as cast gives null rather than throwing when Element is some other type, so a
			// mismatch surfaces later as NullReferenceException in whichever member touches it.
			get { return Element as ScaleElement; }
		}

		[
		Description("Determines whether the scale automatically calculates the location of tick marks."),
		Category("Divisions")
		]
		public bool AutoSpacing
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.AutoSpacing;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ScaleElement.AutoSpacing = value;
			}
		}

		/// <summary>
		/// The designer locates ShouldSerializeX and ResetX by name, so renaming a property means
		/// renaming its pair too.
		/// </summary>
		private bool ShouldSerializeAutoSpacing()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyAutoSpacing);
		}

		private void ResetAutoSpacing()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyAutoSpacing);
		}

		[
		Description("Determines whether the base line connecting the tick marks together is displayed."),
		Category("Appearance")
		]
		public bool BaseLineVisible
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.BaseLineVisible;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ScaleElement.BaseLineVisible = value;
			}
		}

		private bool ShouldSerializeBaseLineVisible()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyBaseLineVisible);
		}

		private void ResetBaseLineVisible()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyBaseLineVisible);
		}

		[
		Description("The color of the base line connecting the tick marks."),
		Category("Appearance"),
		]
		public Color BaseLineColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.BaseLineColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ScaleElement.BaseLineColor = value;
			}
		}

		private bool ShouldSerializeBaseLineColor()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyBaseLineColor);
		}

		private void ResetBaseLineColor()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyBaseLineColor);
		}
		
		[
		Description("The thickness of the base line connecting the tick marks."),
		Category("Appearance")
		]
		public int BaseLineWidth
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.BaseLineWidth;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Width 1 is the smallest accepted value; 0 and every negative width throw before
				// the element is changed.
				if (value < 1)
				{
					throw ExceptionBuilder.ArgumentOutOfRangeZeroOrNegative("value");
				}
				ScaleElement.BaseLineWidth = value;
			}
		}

		private bool ShouldSerializeBaseLineWidth()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyBaseLineWidth);
		}

		private void ResetBaseLineWidth()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyBaseLineWidth);
		}

		[
		Description("The number of minor ticks located between two major ticks when autospacing is true."),
		Category("Divisions")
		]
		public int AutoMinorDivisionFrequency
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.AutoMinorDivisionFrequency;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero is rejected as well as negatives, so a frequency of 1 is the minimum.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				ScaleElement.AutoMinorDivisionFrequency = value;
			}
		}

		private bool ShouldSerializeAutoMinorDivisionFrequency()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyAutoMinorDivisionFrequency);
		}

		private void ResetAutoMinorDivisionFrequency()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyAutoMinorDivisionFrequency);
		}

		
		[
		Editor("NationalInstruments.UI.Internal.Design.AxisScaleTypeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)),
		Description("The type of scale to use."),
		Category("Behavior")
		]
		public ScaleType ScaleType
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.ScaleType;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined catches out-of-range casts such as (ScaleType)99, which the type
				// system alone lets through.
				if (!Enum.IsDefined(typeof(ScaleType), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScaleType));
				}
				ScaleElement.ScaleType = value;
			}
		}

		private bool ShouldSerializeScaleType()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyScaleType);
		}

		private void ResetScaleType()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyScaleType);
		}

		[
		Description("The range of the scale."),
		Category("Behavior"),
		]
		public Range Range
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.Range;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The null check must come first, because the later checks read Minimum and
				// Maximum.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (value == Range.Empty)
				{
					throw ExceptionBuilder.RangeCannotBeEmpty("value");
				}
				// Only a negative-infinite Minimum or a positive-infinite Maximum is tested; for
				// example, a range from negative infinity to 10 throws here.
				if (double.IsNegativeInfinity(value.Minimum) || double.IsPositiveInfinity(value.Maximum))
				{
					throw ExceptionBuilder.RangeDoesNotSupportSpecialValues("value");	
				}
				ScaleElement.Range = value;
			}
		}
		
		private bool ShouldSerializeRange()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyRange);
		}

		private void ResetRange()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyRange);
		}

		[
		Description("Determines whether the scale is inverted."),
		Category("Appearance")
		]
		public bool Inverted
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.Inverted;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ScaleElement.Inverted = value;
			}
		}

		private bool ShouldSerializeInverted()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyInverted);
		}

		private void ResetInverted()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyInverted);
		}

		[
		Description("The base of the logarithm to use for a logarithmic scale."),
		Category("Behavior")
		]
		public double LogBase
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.LogBase;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Base 1 is excluded because the logarithm of 1 is zero in every base, so base-1
				// logs are undefined. NaN passes this test, since both comparisons are false for
				// NaN, and so does positive infinity. Both are then caught by the next check.
				// Negative infinity is already rejected here by value <= 0.
				if (1d == value || value <= 0d)
				{
					throw ExceptionBuilder.LogBaseOutOfRange("value");
				}
				if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				ScaleElement.LogBase = value;
			}
		}

		private bool ShouldSerializeLogBase()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyLogBase);
		}

		private void ResetLogBase()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyLogBase);
		}
		
		[
        Category("Behavior"),
		Description("The user interactions that are supported by the scale.")
		]
		public ScaleInteractionMode InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.InteractionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ScaleInteractionMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScaleInteractionMode));
				}
				ScaleElement.InteractionMode = value;
			}
		}

		private bool ShouldSerializeInteractionMode()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyInteractionMode);
		}

		private void ResetInteractionMode()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyInteractionMode);
		}
		
		[
		Category("Behavior"),
		Description("The mode used to format the value that is displayed when you click on an editable minimum or maximum value label.")
		]
		public NumericFormatMode EditRangeNumericFormatMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.EditRangeNumericFormatMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The element stores the format mode object itself, so null is refused before it
				// can reach formatting code.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				ScaleElement.EditRangeNumericFormatMode = value;
			}
		}

		private bool ShouldSerializeEditRangeNumericFormatMode()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyEditRangeNumericFormatMode);
		}

		private void ResetEditRangeNumericFormatMode()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyEditRangeNumericFormatMode);
		}

		[
		Category("Behavior"),
		Description("The mode used to format the value that is displayed when you click on an editable minimum or maximum value label.")	
		]
		public DateTimeFormatMode EditRangeDateTimeFormatMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ScaleElement.EditRangeDateTimeFormatMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				ScaleElement.EditRangeDateTimeFormatMode = value;
			}
		}


		private bool ShouldSerializeEditRangeDateTimeFormatMode()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyEditRangeDateTimeFormatMode);
		}

		private void ResetEditRangeDateTimeFormatMode()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyEditRangeDateTimeFormatMode);
		}
		
		[ 
		Category("Behavior"),
		Description("The format used to display the value you click on an editable minimum or maximum value label."),
		Editor("NationalInstruments.UI.Internal.Design.ElapsedTimeFormatEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))
		]
		public string EditRangeElapsedTimeFormat
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The element keeps a FormatString, and this property exposes only its text.
				return ScaleElement.EditRangeElapsedTimeFormat.Format;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				// Assigning the same text again leaves the element untouched, so no new
				// FormatString is set and the element sees no change; the comparison is an ordinal
				// string comparison.
				if (ScaleElement.EditRangeElapsedTimeFormat.Format != value)
				{
					// Wraps the raw text in ElapsedTime mode, the only mode this property
					// produces.
					ScaleElement.EditRangeElapsedTimeFormat = new FormatString(FormatStringMode.ElapsedTime, value);
				}
			}
		}
		
		private bool ShouldSerializeEditRangeElapsedTimeFormat()
		{
			return ScaleElement.ShouldSerializeValue(ScaleElement.PropertyEditRangeElapsedTimeFormat);
		}
		
		private void ResetEditRangeElapsedTimeFormat()
		{
			ScaleElement.ResetValue(ScaleElement.PropertyEditRangeElapsedTimeFormat);
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="Scale"/>.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents the current <see cref="Scale"/>.</returns>
		public override string ToString()
		{
			ThrowExceptionIfDisposed();
			// Braces are doubled to print literally and the list separator comes from the current
			// culture; with a "," separator and a range of 0 to 10 the result ends in
			// "Range={Minimum=0,Maximum=10}". GetType().Name reports the runtime subclass, and
			// each Range read checks for disposal again.
			return string.Format(CultureInfo.CurrentCulture, "{0}: Range={{Minimum={1}{2}Maximum={3}}}", GetType().Name, Range.Minimum, CultureInfo.CurrentCulture.TextInfo.ListSeparator, Range.Maximum);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and IsDisposed check keep the unsubscribe from running once the scale
				// counts as disposed; base.Dispose runs afterward, outside the lock, for both
				// disposing values.
				lock (this)
				{
					if (!IsDisposed)
					{
						ScaleElement.RangeChanged -= ScaleElement_RangeChanged;
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Passes this scale to the new element, tying the element to its owner.
		/// </summary>
		internal override ControlElement CreateElement()
		{
			return new ScaleElement(this);
		}

		/// <summary>
		/// Called when the the range changes.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that provides the parameters for the OnRangeChanged method. </param>
		protected virtual void OnRangeChanged(EventArgs e)
		{
			// Uses the same EventRangeChanged key as the add and remove accessors, so handlers
			// registered through RangeChanged are the ones invoked; an override that skips the
			// base call stops the public event.
			RaiseEvent(ScaleElement.EventRangeChanged, e);
		}
		
		/// <summary>
		/// The element's sender and ControlElementEventArgs are dropped, and subscribers always
		/// receive EventArgs.Empty.
		/// </summary>
		private void ScaleElement_RangeChanged(object sender, ControlElementEventArgs args)
		{
			OnRangeChanged(EventArgs.Empty);
		}
		
		#endregion
		
		#region Events
		/// <summary>
		/// Occurs when the range of the scale changes.
		/// </summary>
		[
		Description("Occurs when the range of the scale changes."),
		Category("Property Changed")
		]
		public event EventHandler RangeChanged
		{
			// Handlers live in the inherited handler store under EventRangeChanged rather than in
			// a field, and neither accessor checks for disposal.
			add
			{
				AddEventHandler(ScaleElement.EventRangeChanged, value);
			}
			remove
			{
				RemoveEventHandler(ScaleElement.EventRangeChanged, value);
			}
		}
		#endregion
	}
	#endregion
#endregion
}
