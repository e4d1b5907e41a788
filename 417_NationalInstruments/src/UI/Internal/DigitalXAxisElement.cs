/*
 * Specializes the graph's x axis for digital data, which shows either sample indices or time. In
 * Samples mode it floors range ends and end labels to whole numbers and rounds auto-spaced major
 * intervals up to integers. A handler on the major divisions' PropertyChanged event keeps the last
 * numeric and the last date-time label format seen, so changing DisplayMode restores the format
 * for the new mode. The defaults applied in the constructor are mirrored by ShouldSerializeValue
 * and ResetValue, here and in the nested DigitalDivisions, so only values that differ from them
 * are serialized.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalXAxisElement : XAxisElement
	{
		#region Private Fields

		/// <summary>
		/// Used as the default grid visibility of the major divisions.
		/// </summary>
		private const bool DefaultObserveGroups = true;
		/// <summary>
		/// Used as the default grid visibility of the minor divisions.
		/// </summary>
		private const bool DefaultAutoUpdateTimebaseIntervalParameters = false;
		private const DigitalAxisDisplayMode DefaultDisplayMode = DigitalAxisDisplayMode.Samples;
		/// <summary>
		/// Default for both the axis position and the caption position.
		/// </summary>
		private const XAxisPosition DefaultOppositePosition = XAxisPosition.Top;

		private DigitalAxisDisplayMode displayMode;
		/// <summary>
		/// Last major-division label format seen in Numeric or Engineering mode; it is restored
		/// when DisplayMode changes to Samples.
		/// </summary>
		private FormatString oldNumericLabelFormat;
		/// <summary>
		/// Last date-time label format seen; it is restored when DisplayMode changes to TimeFormat.
		/// </summary>
		private FormatString oldTimeLabelFormat;
        private static readonly Range DefaultRange = new Range(0.0, 20.0);
        private static readonly AxisMode DefaultMode = AxisMode.Fixed;
        private static readonly Color DefaultMajorDivisionsGridColor = Color.FromArgb(0, 102, 0);
        private static readonly Color DefaultMinorDivisionsGridColor = Color.FromArgb(0, 51, 0);
        private static readonly FormatString defaultNumericLabelFormat = new FormatString(FormatStringMode.Numeric, "G5");
        private static readonly FormatString defaultTimeLabelFormat = new FormatString(FormatStringMode.DateTime, "s.fff");

		#endregion

		#region PropertyKeys

		public static readonly PropertyKey PropertyDisplayMode = new PropertyKey("DisplayMode");
		#endregion

		#region Constructors

		public DigitalXAxisElement(object obj)
			: base(obj)
		{
			// other members
			LightWorldAxisMode = DefaultMode;

			// inner divisions

			AxisMajorDivisions.GridVisible = DefaultObserveGroups;
			AxisMajorDivisions.GridColor = DefaultMajorDivisionsGridColor;
			// Keeps the two saved-format fields following later label-format changes; Dispose
			// removes this handler.
			AxisMajorDivisions.PropertyChanged +=new NationalInstruments.Restricted.PropertyChangedEventHandler(OnInnerXAxisMajorDivisionsPropertyChanged);

			AxisMinorDivisions.GridVisible = DefaultAutoUpdateTimebaseIntervalParameters;
			AxisMinorDivisions.GridColor = DefaultMinorDivisionsGridColor;

			Position = DefaultOppositePosition;

			// caption
			CaptionPosition = DefaultOppositePosition;

			displayMode = DefaultDisplayMode;
			// Both saved formats start at the defaults, so the first change of mode always has a
			// format to apply.
			oldNumericLabelFormat = defaultNumericLabelFormat;
			oldTimeLabelFormat = defaultTimeLabelFormat;
			Range = DefaultRange;
		}
		#endregion

		#region Update State Methods

		public override void UpdateRange(Range range)
		{
			// The graph service receives the range as its data domain before the axis range itself
			// is assigned.
			IDigitalGraphService digitalGraphService = InnerAxisBottom.GetService(typeof (IDigitalGraphService)) as IDigitalGraphService;
			digitalGraphService.UpdateDataDomain(range);

			Range = range; // this calls an invalidate()
		}

		#endregion

		#region Public Properties

		public DigitalAxisDisplayMode DisplayMode 
		{
			get { return displayMode; }
			set 
			{ 
				if (displayMode != value)
				{
					displayMode = value;

					// Replotting is skipped in design mode, but the label format below still
					// switches.
					if (!InnerAxisBottom.DesignMode)
					{
						IDigitalGraphService digitalGraphService = InnerAxisBottom.GetService(typeof (IDigitalGraphService)) as IDigitalGraphService;
						digitalGraphService.ReplotData();
					}

					// Restores the format last used for the new mode; any other mode keeps the
					// current format.
					if (displayMode == DigitalAxisDisplayMode.Samples)
					{
						AxisMajorDivisions.LabelFormat = oldNumericLabelFormat;
					}
					else if (displayMode == DigitalAxisDisplayMode.TimeFormat)
					{
						AxisMajorDivisions.LabelFormat = oldTimeLabelFormat;
					}

					// Raised only on a real change, after the replot and the format switch.
					OnPropertyChanged(PropertyDisplayMode);
				}
			}
		}

		#endregion

		#region Public Methods
		
		private void OnInnerXAxisMajorDivisionsPropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs e)
		{
			// Only label-format changes are recorded. Engineering is saved together with Numeric,
			// and other modes are ignored. The format restored by DisplayMode raises this handler
			// again, which stores the same value back.
			if (e.PropertyKey == DivisionBase.PropertyLabelFormat)
			{
				switch (AxisMajorDivisions.LabelFormat.Mode)
				{
					case FormatStringMode.Numeric:
					case FormatStringMode.Engineering:
						oldNumericLabelFormat = AxisMajorDivisions.LabelFormat;
						break;
					case FormatStringMode.DateTime:
						oldTimeLabelFormat = AxisMajorDivisions.LabelFormat;
						break;
					default:
						// do nothing.
						break;
				}
			}
		}
		#endregion

		#region Protected Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the handler that the constructor attached.
				lock (this)
				{
					AxisMajorDivisions.PropertyChanged -= new NationalInstruments.Restricted.PropertyChangedEventHandler(this.OnInnerXAxisMajorDivisionsPropertyChanged);
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Internal Methods/Properties

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyDisplayMode)
			{
				return DisplayMode != DefaultDisplayMode;
			}
			else if (propertyKey == AxisElement.PropertyPosition)
			{
				return Position != DefaultOppositePosition;
			}
			else if (propertyKey == AxisElement.PropertyCaptionPosition)
			{
				return CaptionPosition != DefaultOppositePosition;
			}
			else if (propertyKey == AxisBaseElement.PropertyMode)
			{
				return LightWorldAxisMode != DefaultMode;
			}
			else if (propertyKey == ScaleElement.PropertyRange)
			{
				return Range != DefaultRange;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyDisplayMode)
			{
				DisplayMode = DefaultDisplayMode;
			}
			else if (propertyKey == AxisElement.PropertyPosition)
			{
				// XAxisPosition.Top equals DefaultOppositePosition, so this matches
				// ShouldSerializeValue.
				Position = XAxisPosition.Top;
			}
			else if (propertyKey == AxisElement.PropertyCaptionPosition)
			{
				CaptionPosition = XAxisPosition.Top;
			}
			else if (propertyKey == AxisBaseElement.PropertyMode)
			{
				LightWorldAxisMode = DefaultMode;
			}
			else if (propertyKey == ScaleElement.PropertyRange)
			{
				Range = DefaultRange;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}

		protected override object CreateMajorDivisions()
		{
			// Uses the nested DigitalDivisions so that division grid settings are serialized
			// against this axis's defaults.
			return new DigitalDivisions(null, this, DivisionType.Major);
		}

		protected override object CreateMinorDivisions()
		{
			return new DigitalDivisions(null, this, DivisionType.Minor);
		}
		
		protected override double AddEndLabelValueToHashtable(System.Drawing.Graphics graphics, double value)
		{
			// The device position is taken from the unfloored value, and only the label value is
			// floored in Samples mode. For example, an end at 7.6 is passed as 7 together with the
			// device position of 7.6.
			double tempValue = GetDeviceTickValue(value);

			if (DisplayMode == DigitalAxisDisplayMode.Samples)
			{
				value = System.Math.Floor(value);
			}

			AddValueToHashtable(value, tempValue, ScaleMajorDivisions, graphics, true);

			return tempValue;
		}

		protected override void SetMajorMinorDivisionsActualInterval(System.Drawing.Graphics graphics)
		{
			base.SetMajorMinorDivisionsActualInterval(graphics);

			// Applies only to auto spacing in Samples mode. A major interval of 2.5 becomes 3, and
			// with an AutoMinorDivisionFrequency of 4 the minor interval becomes 3 / 5 = 0.6.
			if (DisplayMode == DigitalAxisDisplayMode.Samples && AutoSpacing)
			{
				double interval = Math.Ceiling(AxisMajorDivisions.ActualInterval);
				// Whole intervals are left as they are, which keeps the minor interval the base
				// computed.
				if (AxisMajorDivisions.ActualInterval != interval)
				{
					AxisMajorDivisions.ActualInterval = interval;
					AxisMinorDivisions.ActualInterval = interval / (AutoMinorDivisionFrequency + 1);
				}
			}
		}

		protected override void UpdateMinMaxDeviceTickValues(Graphics graphics, ScaleElement scaleElement, ScaleElement.Divisions majorDivisions)
		{
			if (DisplayMode == DigitalAxisDisplayMode.Samples)
			{
				// Device positions come from this axis's Range, while the label values come from
				// scaleElement's Range, floored; a minimum of 3.4 is labelled 3.
				base.MinDeviceTickValue = GetDeviceTickValue(Range.Minimum);
				scaleElement.CalculateLabelInfo(Math.Floor(scaleElement.Range.Minimum), base.MinDeviceTickValue, majorDivisions, graphics, out this._minLabelStart, out this._minLabelEnd);
			
				MaxDeviceTickValue = GetDeviceTickValue(Range.Maximum);
				scaleElement.CalculateLabelInfo(Math.Floor(scaleElement.Range.Maximum), MaxDeviceTickValue, majorDivisions, graphics, out this._maxLabelStart, out this._maxLabelEnd);
			}
			else
			{
				base.UpdateMinMaxDeviceTickValues (graphics, scaleElement, majorDivisions);
			}
		}

		/// <summary>
		/// Samples mode maps a value to the whole sample at or below it: 4.9 gives 4 and -0.5 gives
		/// -1.
		/// </summary>
		protected override double ActualAxisValue(double value)
		{
			if (DisplayMode == DigitalAxisDisplayMode.Samples)
			{
				value = Math.Floor(value);
			}

			return value;
		}
		#endregion

		/// <summary>
		/// Divisions that take their Site and their serialization defaults from the owning
		/// DigitalXAxisElement.
		/// </summary>
		internal class DigitalDivisions : ScaleElement.Divisions
		{
			public DigitalDivisions(object obj, ScaleElement container, DivisionType divisionType)
				: base(obj, container, divisionType)
			{}

			public override System.ComponentModel.ISite Site
			{
				get
				{
					// With no container there is no site, and null is returned.
					ISite site = null;
					if (Container != null)
					{
						// The container is cast to XAxisElement, and the site is the control
						// broker's site reached through its inner bottom axis.
						XAxisElement XAxisElementContainer = Container as XAxisElement;
						ControlManager manager = XAxisElementContainer.InnerAxisBottom.Manager;
						return manager.ControlBroker.Site;
					}
					return site;
				}
			}

			public override bool ShouldSerializeValue(object propertyKey)
			{
				// Grid color and visibility are compared with the defaults the DigitalXAxisElement
				// constructor applies, picked by major or minor division type; any other type
				// falls back to the base.
				if (propertyKey == ScaleElement.DivisionBase.PropertyGridColor)
				{
					if (DivisionType == DivisionType.Major)
					{
						return GridColor != DigitalXAxisElement.DefaultMajorDivisionsGridColor;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						return GridColor != DigitalXAxisElement.DefaultMinorDivisionsGridColor;
					}
					return base.ShouldSerializeValue(propertyKey);
				}
				else if (propertyKey == ScaleElement.DivisionBase.PropertyGridVisible)
				{
					if (DivisionType == DivisionType.Major)
					{
						return GridVisible != DigitalXAxisElement.DefaultObserveGroups;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						return GridVisible != DigitalXAxisElement.DefaultAutoUpdateTimebaseIntervalParameters;
					}
					return base.ShouldSerializeValue(propertyKey);
				}
				return base.ShouldSerializeValue(propertyKey);
			}

			public override void ResetValue(object propertyKey)
			{
				// Restores the same per-type defaults; for these two keys a division that is
				// neither major nor minor is left unchanged and the base is not called.
				if (propertyKey == ScaleElement.DivisionBase.PropertyGridColor)
				{
					if (DivisionType == DivisionType.Major)
					{
						GridColor = DigitalXAxisElement.DefaultMajorDivisionsGridColor;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						GridColor = DigitalXAxisElement.DefaultMinorDivisionsGridColor;
					}
				}
				else if (propertyKey == ScaleElement.DivisionBase.PropertyGridVisible)
				{
					if (DivisionType == DivisionType.Major)
					{
						GridVisible = DigitalXAxisElement.DefaultObserveGroups;
					}
					else if (DivisionType == DivisionType.Minor)
					{
						GridVisible = DigitalXAxisElement.DefaultAutoUpdateTimebaseIntervalParameters;
					}
				}
				else
				{
					base.ResetValue(propertyKey);
				}
			}
		}
	}
}
