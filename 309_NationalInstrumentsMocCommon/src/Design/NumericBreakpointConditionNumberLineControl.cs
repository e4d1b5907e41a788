using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A number line to represent the numeric condition on a debugging breakpoint
	/// </summary>
	internal sealed class NumericBreakpointConditionNumberLineControl : FrameworkElement
	{
		/// <summary>
		/// The axis is split into six equal segments, and the three ticks sit at segments two,
		/// three and four; for example, a width of 300 gives a tick distance of 50, so the ticks
		/// fall at 50, 100 and 150 times those counts: 100, 150 and 200.
		/// </summary>
		private const int NumberOfSegments = 6;

		private const int LeftTick = 2;

		private const int MiddleTick = 3;

		private const int RightTick = 4;

		private NumericBreakpointConditionViewModel _conditionViewModel;

		/// <summary>
		/// Constructor
		/// </summary>
		public NumericBreakpointConditionNumberLineControl()
		{
			// Snapping and display-mode text keep the one-pixel axis and the small infinity labels
			// sharp instead of blurred across pixel boundaries.
			SnapsToDevicePixels = true;
			TextOptions.SetTextFormattingMode(this, TextFormattingMode.Display);

			ForegroundPen = new Pen(PlatformBrushes.NIGrayNeutral68, 1);
			ForegroundPen.Freeze();

			RangeForegroundPen = new Pen(PlatformBrushes.NIHighlightBrush, 3);
			RangeForegroundPen.Freeze();

			// The axis sits half a circle image down, so circles drawn with a top of zero are
			// centred vertically on the line; for example, a 12-high image puts the line at 6.
			LineTopPosition = (int)Math.Round(NumericBreakpointConditionOperatorImages.CircleImageSize.Height / 2f,
				MidpointRounding.AwayFromZero);
			// The height leaves room under the line for the infinity labels, which are drawn just
			// below it.
			Height = LineTopPosition + FormatText("-∞").Height;

			// The view model is subscribed on load and unsubscribed on unload, so an unloaded
			// control is not kept alive or redrawn by view model events.
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}

		/// <summary>
		/// Gets the view model connected to this drawing context
		/// </summary>
		private NumericBreakpointConditionViewModel ConditionViewModel =>
			_conditionViewModel ?? (_conditionViewModel = DataContext as NumericBreakpointConditionViewModel);

		/// <summary>
		/// Gets or sets the pen to be used for drawing the number line
		/// </summary>
		private Pen ForegroundPen { get; set; }

		/// <summary>
		/// Gets or sets the pen used to indicate the range on the number line
		/// </summary>
		private Pen RangeForegroundPen { get; set; }

		/// <summary>
		/// Gets the distance between tick marks on the number line
		/// </summary>
		private int TickDistance => (int)Math.Round(ActualWidth / NumberOfSegments, MidpointRounding.AwayFromZero);

		private int LeftTickDistance => LeftTick * TickDistance;

		private int MiddleTickDistance => MiddleTick * TickDistance;

		private int RightTickDistance => RightTick * TickDistance;

		private int LineTopPosition { get; }

		/// <summary>
		/// The start of the main number line. Always okay to assume zero for the X
		/// </summary>
		private Point LineStartingPoint => new Point(0, LineTopPosition);

		/// <summary>
		/// The left tick on the number line
		/// </summary>
		private Point LeftTickPoint => new Point(LeftTickDistance, LineTopPosition);

		/// <summary>
		/// The middle tick on the number line
		/// </summary>
		private Point MiddleTickPoint => new Point(MiddleTickDistance, LineTopPosition);

		/// <summary>
		/// The right tick on the number line 
		/// </summary>
		private Point RightTickPoint => new Point(RightTickDistance, LineTopPosition);

		/// <summary>
		/// The end of the main number line. Always okay to assume ActualWidth of control for the X
		/// </summary>
		private Point LineEndingPoint => new Point(ActualWidth, LineTopPosition);

		#region Control Drawing Code

		/// <summary>
		/// This assumes DataContext is already a NumericBreakpointConditionViewModel when the
		/// control loads; otherwise the view model reference is null here.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			ConditionViewModel.PropertyChanged += ConditionViewModelPropertyChanged;
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			ConditionViewModel.PropertyChanged -= ConditionViewModelPropertyChanged;
		}

		private void ConditionViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only mode and operator changes alter the drawing, because the number line shows the
			// shape of the range and never the actual values.
			if (e.PropertyName == nameof(NumericBreakpointConditionViewModel.Mode) ||
				e.PropertyName == nameof(NumericBreakpointConditionViewModel.SingleValueOperator) ||
				e.PropertyName == nameof(NumericBreakpointConditionViewModel.LeftValueOperator) ||
				e.PropertyName == nameof(NumericBreakpointConditionViewModel.RightValueOperator))
			{
				InvalidateVisual();
			}
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			// The axis is drawn first so the thicker range segments and circles paint over it.
			DrawNumericAxis(drawingContext);

			var numberLine = GetRangeData();
			if (numberLine != null)
			{
				DrawRange(drawingContext, numberLine);
			}
		}

		/// <summary>
		/// Determines what the range to be drawn on the control should look like
		/// </summary>
		private NumericBreakpointConditionNumberLine GetRangeData()
		{
			switch (ConditionViewModel.Mode)
			{
				case NumericBreakpointConditionMode.SingleValue:
					return NumericBreakpointConditionNumberLine.CreateSingleValueComparisonLine(
						ConditionViewModel.SingleValueOperator);

				// For a between condition, the left bound is inclusive only with
				// greater-than-or-equal and the right bound only with less-than-or-equal.
				case NumericBreakpointConditionMode.BetweenValues:
					var betweenLeftInclusive =
						ConditionViewModel.LeftValueOperator == NumericComparisonOperator.GreaterThanOrEqual;
					var betweenRightInclusive =
						ConditionViewModel.RightValueOperator == NumericComparisonOperator.LessThanOrEqual;
					return NumericBreakpointConditionNumberLine.CreateBetweenValuesComparisonLine(betweenLeftInclusive,
						betweenRightInclusive);

				// For an outside condition the directions flip: the left bound is inclusive with
				// less-than-or-equal and the right with greater-than-or-equal.
				case NumericBreakpointConditionMode.OutsideValues:
					var outsideLeftInclusive =
						ConditionViewModel.LeftValueOperator == NumericComparisonOperator.LessThanOrEqual;
					var outsideRightInclusive =
						ConditionViewModel.RightValueOperator == NumericComparisonOperator.GreaterThanOrEqual;
					return NumericBreakpointConditionNumberLine.CreateOutsideValuesComparisonLine(outsideLeftInclusive,
						outsideRightInclusive);
			}
			// An unrecognised mode gives null, and OnRender then draws only the bare axis.
			return null;
		}

		/// <summary>
		/// Draws the main axis of the number line and the infinity sign labels on the left and right ends
		/// </summary>
		private void DrawNumericAxis(DrawingContext drawingContext)
		{
			var negativeInfinityText = FormatText("-∞");
			var positiveInfinityText = FormatText("∞");

			drawingContext.DrawLine(ForegroundPen, LineStartingPoint, new Point(ActualWidth, LineTopPosition));
			drawingContext.DrawText(negativeInfinityText, new Point(0, LineTopPosition + 1));
			drawingContext.DrawText(positiveInfinityText,
				new Point(ActualWidth - positiveInfinityText.Width, LineTopPosition + 1));
		}

		/// <summary>
		/// Creates formatted text based on the context of the control and the provided string
		/// </summary>
		private FormattedText FormatText(string textToFormat)
		{
			// FormattedText needs the pixels-per-DIP value of this element's monitor to measure
			// and render text at the correct size.
			var dpiScale = VisualTreeHelper.GetDpi(this);
			double pixelsPerDip = dpiScale.PixelsPerDip;

			return new FormattedText(textToFormat, System.Globalization.CultureInfo.CurrentUICulture,
				FlowDirection.LeftToRight, _typeface, SMFont.WpfDefaultFontSize, PlatformBrushes.NIGrayNeutral68, null,
				TextOptions.GetTextFormattingMode(this), pixelsPerDip);
		}

		/// <summary>
		/// Draws the line segments and circles corresponding to the passed in range information
		/// </summary>
		private void DrawRange(DrawingContext drawingContext, NumericBreakpointConditionNumberLine numberLine)
		{
			// Segments are drawn before circles so each circle image sits on top of the segment
			// ends at its tick.
			DrawLineSegments(drawingContext, numberLine);
			DrawCircles(drawingContext, numberLine);
		}

		/// <summary>
		/// Draws the segments of the number line that represent the supplied data
		/// </summary>
		private void DrawLineSegments(DrawingContext drawingContext, NumericBreakpointConditionNumberLine numberLine)
		{
			if (numberLine.Segment1Visible)
			{
				drawingContext.DrawLine(RangeForegroundPen, LineStartingPoint, LeftTickPoint);
			}

			if (numberLine.Segment2Visible)
			{
				drawingContext.DrawLine(RangeForegroundPen, LeftTickPoint, MiddleTickPoint);
			}

			if (numberLine.Segment3Visible)
			{
				drawingContext.DrawLine(RangeForegroundPen, MiddleTickPoint, RightTickPoint);
			}

			if (numberLine.Segment4Visible)
			{
				drawingContext.DrawLine(RangeForegroundPen, RightTickPoint, LineEndingPoint);
			}
		}

		/// <summary>
		/// Draws the number line circles from the supplied position data
		/// </summary>
		private void DrawCircles(DrawingContext drawingContext, NumericBreakpointConditionNumberLine numberLine)
		{
			DrawCircle(drawingContext, numberLine.Circle1State, LeftTickDistance);
			DrawCircle(drawingContext, numberLine.Circle2State, MiddleTickDistance);
			DrawCircle(drawingContext, numberLine.Circle3State, RightTickDistance);
		}

		/// <summary>
		/// Draws a single number line circle
		/// </summary>
		private void DrawCircle(DrawingContext drawingContext, NumericLineCircleState circleState, int tickDistance)
		{
			// A null image means that circle state is drawn without any circle at that tick.
			var imageData = NumericBreakpointConditionOperatorImages.GetCircleImageData(circleState);
			if (imageData != null)
			{
				imageData.Render(this, drawingContext, GetDrawingBounds(CenterCircleOnTick(tickDistance)));
			}
		}

		/// <summary>
		/// Finds the X coordinate to start drawing the circle image so it draws centered on the tick position.
		/// </summary>
		private int CenterCircleOnTick(int tickDistance)
		{
			// The tick's X value is moved left by half the image width, so the image is centred on
			// the tick; a 12-wide image at tick 100 starts at 94.
			tickDistance -= (int)Math.Round(NumericBreakpointConditionOperatorImages.CircleImageSize.Width / 2f,
				MidpointRounding.AwayFromZero);
			return tickDistance;
		}

		/// <summary>
		/// Returns a rectangle with the correct size for the circle image data element
		/// </summary>
		private SMRect GetDrawingBounds(int leftPosition)
		{
			// The top is always zero, which together with LineTopPosition being half the image
			// height centres the circle on the line.
			return new SMRect(new Point(leftPosition, 0), NumericBreakpointConditionOperatorImages.CircleImageSize);
		}

		#endregion Control Drawing Code

		#region Private Fields

		private static readonly Typeface _typeface = new Typeface(SMFont.WpfDefaultFontFamily);

		#endregion Private Fields
	}
}
