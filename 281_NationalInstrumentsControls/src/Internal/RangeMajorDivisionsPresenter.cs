using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Visualizer for major divisions of range scale labels.
	/// </summary>
	/// <typeparam name="TData">The type of the presented data.</typeparam>
	internal class RangeMajorDivisionsPresenter<TData> : ScaleLabeledDivisionsPresenter<TData>
	{
		/// <summary>
		/// Fewer than two labels never bound a range, so both the fallback estimate and the lower
		/// clamp on the computed estimate use this.
		/// </summary>
		private const int MinimumLabelCount = 2;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static RangeMajorDivisionsPresenter()
		{
			// Both dependency properties are registered here, rather than inline, so that each
			// closed generic type registers its own properties.
			ModeProperty = DependencyProperty.Register(
				"Mode",
				typeof(RangeDivisionsMode),
				typeof(RangeMajorDivisionsPresenter<TData>),
				new PropertyMetadata(null, new PropertyChangedCallback(ModeChangedShim)));
			LayoutInfoProperty = DependencyProperty.Register(
				"LayoutInfo",
				typeof(RelativePanelLayoutInfo),
				typeof(RangeMajorDivisionsPresenter<TData>),
				new PropertyMetadata(RelativePanelLayoutInfo.Empty, new PropertyChangedCallback(LayoutInfoChangedShim)));
		}

		/// <summary>
		/// Creates a new instance of <see cref="RangeMajorDivisionsPresenter{TData}"/> with the given parameters.
		/// </summary>
		/// <param name="scaleDivisions">The scale divisions to present.</param>
		/// <param name="sourceProperty">The source property to use when animating.</param>
		public RangeMajorDivisionsPresenter(RangeLabeledDivisions scaleDivisions, DependencyProperty sourceProperty)
			: base(scaleDivisions, sourceProperty)
		{
			// Mode follows the divisions object; any change in it reaches OnModeChanged and
			// schedules a recalculation.
			this.SetBinding(
				ModeProperty,
				Create.Binding(scaleDivisions, RangeLabeledDivisions.ModeProperty));
		}

		protected override bool MonitorDependentDivisions
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc cref="ScaleLabeledDivisionsPresenter{TData}.InitializeCore(ScaleHost, IScale)"/>
		protected override void InitializeCore(ScaleHost host, IScale scale)
		{
			var panel = ScaleDivisionsPresenter.GetDivisionsPanel(host);
			// The panel's layout info is watched one way, so resizes can request a new estimate,
			// throttled in OnLayoutInfoChanged.
			this.SetBinding(LayoutInfoProperty, Create.Binding(panel, RelativeScalePanel.LayoutInfoProperty, null, null, BindingMode.OneWay));
			// The host is given the live Divisions collection, and CalculateDivisions reads it
			// back later as the previous result for reuse.
			ScaleDivisions.SetMajorDivisionValues(host, Divisions);
			base.InitializeCore(host, scale);
		}

		/// <inheritdoc cref="ScaleLabeledDivisionsPresenter{TData}.UninitializeCore(ScaleHost, IScale)"/>
		protected override void UninitializeCore(ScaleHost host, IScale scale)
		{
			// Teardown runs in reverse order of InitializeCore: base first, then the host value,
			// then the layout binding.
			base.UninitializeCore(host, scale);
			host.ClearValue(ScaleDivisions.MajorDivisionValuesProperty);
			this.ClearBinding(LayoutInfoProperty);
		}

		/// <inheritdoc/>
		protected override IList<TData> CalculateDivisions()
		{
			Log.Verbose(LogCategory, "Generating range labeled division values.");

			var previousState = ScaleDivisions.GetCalculatedDivisionsState(Host).AssertTypeOrNull<DivisionsState>();
			// Modes that need no estimate skip the measuring pass entirely and just ask for two
			// divisions.
			var divisionsEstimate = Mode.RequiresDivisionsEstimate ? CalculateDivisionsEstimate(previousState) : MinimumLabelCount;
			var rangeDataMapper = GetRangeDataMapper();
			var sourceDataStart = TryGetSourceDataStart();
			var state = new DivisionsState(Mode, rangeDataMapper as ICloneableDataMapper, sourceDataStart, divisionsEstimate);

			var oldDivisions = ScaleDivisions.GetMajorDivisionValues(Host) as NotifyingCollection<TData> ?? Divisions;
			// Reuse is allowed only when mode, mapper, source start and estimate all match the
			// cached state, and something was actually produced last time.
			if (state.IsCompatible(previousState) && (oldDivisions.Count > 0))
			{
				Log.Verbose(
					LogCategory,
					"Using {0} cached divisions from previous estimate {1} for current estimate {2}.",
					oldDivisions.Count,
					previousState.DivisionsEstimate,
					divisionsEstimate);
				// A copy is returned rather than the live set because its elements may still be
				// animating.
				return oldDivisions.GetClone(FreezableExtensions.CloneType.Clone); // Elements may still be animating, so return a copy of the previous set.
			}

			var rangeDefinition = rangeDataMapper.Range;
			var divisions = Mode.GetDivisions(rangeDataMapper, divisionsEstimate);

			// LVDT (#31083) -- We need to update the ideal range tag based on any filtering of division values.
			var tagValue = RelativeIdealRange.TryUnwrapTagValue(divisions, LocalizationHelpers.NotLocalized("Ideal Range"));

			// Use the edges of the range if there are no divisions.
			// If we have exactly one division, we pair it with one edge of the range.
			if (divisions.Count == 0)
			{
				// With no divisions, the two range edges become the labels, so the count is never
				// below two.
				divisions = GetStandardDivisions(rangeDefinition);
			}
			else if (divisions.Count == 1)
			{
				// Pair the division with the edge on the far side of it.
				var division = divisions[0];
				// The lone division is paired with the farther edge. For example, with no
				// inversion a division mapped to 0.3 gets Maximum; one mapped to 0.7 gets Minimum.
				// When the mapper is inverted, the choice flips.
				divisions = (rangeDataMapper.Map(division) <= 0.5) != rangeDataMapper.IsInverted
					? new[] { division, rangeDefinition.Maximum }
					: new[] { rangeDefinition.Minimum, division };
			}

			Type underlyingType = null;
			bool useFirst;
			bool useLast;

			// If the start of the source data is not a subclass of TData, a type converter may have been used
			// to convert it to TData.  If we can unconvert it, we use source data type visualization to show
			// the unconverted divisions.
			IList<TData> divisionValues;
			// Filtering is tried only when the source start is known; TryGetUniqueDivisions
			// returns false when the source type is TData itself, or when conversion fails or
			// collapses the divisions.
			if ((sourceDataStart != null) &&
				TryGetUniqueDivisions(divisions, sourceDataStart, DataMapper, out underlyingType, out divisionValues, out useFirst, out useLast))
			{
				Log.Verbose(
					LogCategory,
					"Filtered {0} divisions to {1} unique divisions for source data type {2}.",
					divisions.Count,
					divisionValues.Count,
					underlyingType);

				// Use source data type visualization to display unconverted divisions.
				_useSourceDataTypeVisualization = true;

				// Update ideal range value to reflect the values used for the underlying type.
				var idealRange = tagValue.GetValueOrDefault();
				// An ideal range edge stays replaceable only if the matching edge division
				// survived filtering.
				RelativeIdealRange.UpdateTagValueReplaceState(ref tagValue, idealRange.ReplaceGeneratedMinimum && useFirst, idealRange.ReplaceGeneratedMaximum && useLast);
			}
			else
			{
				// Otherwise, use the computed divisions.
				divisionValues = divisions;

				// Source data type visualization is used when there is no underlying type or it is a continuous type.
				_useSourceDataTypeVisualization = (underlyingType == null) || MathUtility.IsContinuous(underlyingType);
			}

			// Remember the state used to calculate these divisions.
			ScaleDivisions.SetCalculatedDivisionsState(Host, state);
			// The tag is attached again because divisionValues may be a new list without it.
			return RelativeIdealRange.SetTagValue(divisionValues, "Ideal Range", tagValue);
		}

		/// <inheritdoc/>
		protected override UIElement Visualize(ValuePresenter presenter, TData value, ValuePresenterArgs args, UIElement existingVisual)
		{
			// This visualization class typically used the control's data type. We override that to allow the
			// visualization of data that has no bidirectional conversion.
			var visualizeArgs =
				_useSourceDataTypeVisualization
					? args
					: args.ChangeContext(null);
			// When the flag is false, the context is cleared so values with no two-way conversion
			// are still shown.
			return base.Visualize(presenter, value, visualizeArgs, existingVisual);
		}

		/// <summary>
		/// Gets the minimum and maximum of the given range as divisions.
		/// </summary>
		/// <param name="range">The range that we are using.</param>
		/// <returns>The minimum and maximum of the range.</returns>
		private static TData[] GetStandardDivisions(Range<TData> range)
		{
			return new[] { range.Minimum, range.Maximum };
		}

		/// <summary>
		/// Attempts to get the start of the source data.
		/// Will use the source of the first label presenter that is using this presenter.
		/// </summary>
		/// <returns>
		/// The beginning of the source data. May be <see langword="null"/>.
		/// </returns>
		private object TryGetSourceDataStart()
		{
			object source;
			ControlConfiguration.TryGetSourceDataStart(LabeledDivisions.LabelPresenter, this.PresenterArgs, out source);
			return source;
		}

		#region Mode Property

		/// <summary>
		/// Identifies the <see cref="Mode"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		private static readonly DependencyProperty ModeProperty;

		private static void ModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeMajorDivisionsPresenter<TData>)d).OnModeChanged();
		}

		/// <summary>
		/// Called when the mode changes.
		/// </summary>
		private void OnModeChanged()
		{
			ScheduleUpdate("major divisions mode changed");
		}

		/// <summary>
		/// Gets or sets the current mode of this presenter.
		/// </summary>
		private RangeDivisionsMode Mode
		{
			get
			{
				return (RangeDivisionsMode)GetValue(ModeProperty);
			}
			set
			{
				SetValue(ModeProperty, value);
			}
		}
		#endregion

		#region Divisions Estimate

		private int CalculateDivisionsEstimate(DivisionsState previousState)
		{
			var visuals = GetStandardDivisions(GetRangeDataMapper().Range);
			// Two label visuals for the range edges must exist and be current before they can be
			// measured; if updating either one fails, both are rebuilt.
			if ((Elements.Count < visuals.Length) || (!TryUpdateVisual(Elements, visuals, 0) || !TryUpdateVisual(Elements, visuals, 1)))
			{
				UpdateVisuals(visuals, visuals.Length);
			}
			var panel = ScaleDivisionsPresenter.GetDivisionsPanel(Host);
			// Any panel that is not Cartesian is treated as radial.
			var radialGeometry = !(panel is RelativeCartesianScalePanel);
			var radialSize = panel.GetLogicalSize(null, null);
			var availableWidth = radialSize.Width;
			var firstEdgeLength = GetEdgeLength(panel, Elements[0], radialGeometry);
			var secondEdgeLength = GetEdgeLength(panel, Elements[1], radialGeometry);

			// If we can't compute an answer, return the value from last time OR just two divisions.
			if ((firstEdgeLength <= 0.0) || (secondEdgeLength <= 0.0) || (availableWidth <= 0.0))
			{
				// Falling back to the previous estimate avoids flicker while elements or the panel
				// have no size yet.
				return previousState != null ? previousState.DivisionsEstimate : MinimumLabelCount;
			}

			// In radial geometry the fit factor shrinks as the panel grows: a height of 1000 gives
			// 5.25 / 3 = 1.75, and heights below 10 are held at 5.25. Cartesian panels use a fixed
			// 2.9.
			var fitFactor = radialGeometry ? 5.25 / Math.Max(1.0, Math.Log10(radialSize.Height)) : 2.9;
			var edgeLength = Math.Max(firstEdgeLength, secondEdgeLength);
			// For example, a width of 300 with an edge label of 20 in Cartesian geometry gives
			// ceil(300 / 58) = 6 divisions.
			var divisionsEstimate = (int)Math.Ceiling(availableWidth / (edgeLength * fitFactor));
			var retValue = Math.Max(divisionsEstimate, MinimumLabelCount);
			return retValue;
		}

		/// <summary>
		/// Gets the greater of the logical width and height of the panel.
		/// Considers the geometry of the panel when making its calculation.
		/// </summary>
		/// <param name="panel">The panel on which to measure the element.</param>
		/// <param name="element">The element to measure on the panel.</param>
		/// <param name="radialGeometry">If true, consider the height as well as the width of the panel.</param>
		/// <returns>The greater of the logical width and height based on the panel geometry.</returns>
		private static double GetEdgeLength(RelativeScalePanel panel, UIElement element, bool radialGeometry)
		{
			// Labels are measured with unbounded size so the estimate uses their natural size.
			if (!element.IsMeasureValid)
			{
				element.Measure(MathUtility.InfiniteSize);
			}
			// In radial geometry the size is taken perpendicular, and the larger side is used
			// because labels rotate around the arc.
			var logicalSize = panel.GetLogicalSize(element, radialGeometry ? RelativeOrientation.Perpendicular : null);
			if (radialGeometry)
			{
				return Math.Max(logicalSize.Width, logicalSize.Height);
			}
			return logicalSize.Width;
		}
		#endregion

		#region LayoutInfoProperty

		/// <summary>
		/// Identifies the <see cref="LayoutInfo"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		private static readonly DependencyProperty LayoutInfoProperty;

		private static void LayoutInfoChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeMajorDivisionsPresenter<TData>)d).OnLayoutInfoChanged();
		}

		/// <summary>
		/// Gets or sets the layout information for the panel this presenter is in.
		/// </summary>
		private RelativePanelLayoutInfo LayoutInfo
		{
			get
			{
				return (RelativePanelLayoutInfo)GetValue(LayoutInfoProperty);
			}
			set
			{
				SetValue(LayoutInfoProperty, value);
			}
		}

		private Size _oldLogicalSize = Size.Empty;
		private bool _useSourceDataTypeVisualization;

		/// <summary>
		/// Called when the layout info of the panel has changed.
		/// </summary>
		private void OnLayoutInfoChanged()
		{
			var size = ScaleDivisionsPresenter.GetDivisionsPanel(Host).GetLogicalSize(null, null);
			var deltaWidth = _oldLogicalSize.Width - size.Width;
			var deltaHeight = _oldLogicalSize.Height - size.Height;
			// Updates are scheduled only for changes larger than 10 logical units, or when either
			// size is empty, so small layout jitter does not cause recalculation.
			if (_oldLogicalSize.IsEmpty || size.IsEmpty ||
				Math.Abs(deltaWidth) > 10.0 || Math.Abs(deltaHeight) > 10.0)
			{
				_oldLogicalSize = size;
				ScheduleUpdate("panel layout info changed");
			}
		}

		#endregion

		#region Unique Divisions

		private static bool TryGetUniqueDivisions(
			IEnumerable<TData> currentDivisions,
			object sourceDataStart,
			IDataMapper<TData> dataMapper,
			out Type underlyingDataType,
			out IList<TData> uniqueDivisions,
			out bool usedMinimum,
			out bool usedMaximum)
		{
			// The runtime type of the source start stands in for the data type before conversion.
			underlyingDataType = sourceDataStart.GetType();
			uniqueDivisions = GetUniqueDivisions(currentDivisions, underlyingDataType, dataMapper, out usedMinimum, out usedMaximum);

			return uniqueDivisions != null;
		}

		private static List<TData> GetUniqueDivisions(
			IEnumerable<TData> currentDivisions,
			Type underlyingDataType,
			IDataMapper<TData> dataMapper,
			out bool usedFirst,
			out bool usedLast)
		{
			usedFirst = usedLast = false;

			// If the source type is TData itself, there is nothing to unconvert.
			if (underlyingDataType == typeof(TData))
			{
				return null;
			}

			var uniqueDivisions = new List<TData>();
			// typeof(void) is a sentinel that no converted value equals, so the first division
			// always counts as new.
			object lastConvertedValue = typeof(void);
			ConversionResult lastConversionResult = 0;
			ConversionResult firstConversionResult = 0;

			foreach (var division in currentDivisions)
			{
				object convertedValue;
				ConversionResult conversionResult;
				if (!MathUtility.IsSuccess(conversionResult = ConversionUtility.TryConvertToType(division, underlyingDataType, out convertedValue)))
				{
					// If any conversion fails, just use default visualization.
					return null;
				}

				var startCount = uniqueDivisions.Count;
				// Consecutive divisions that convert to the same value merge into one, keeping
				// whichever converted best; this relies on divisions being in order.
				if (!Equals(convertedValue, lastConvertedValue))
				{
					var actualDivision = ConversionUtility.ConvertToType<TData>(convertedValue);

					// If converted divisions is from an exact match, use the source data type's version so we still have
					// a reasonable label, but don't throw away the converted version.
					if (((conversionResult == ConversionResult.Lossless) && (dataMapper.Contains(actualDivision))))
					{
						uniqueDivisions.Add(actualDivision);
					}
					else
					{
						uniqueDivisions.Add(division);
					}

					// Remember that we fit the maximum value.
					usedLast = true;
					lastConvertedValue = convertedValue;
					lastConversionResult = conversionResult;
				}
				else if (conversionResult < lastConversionResult)
				{
					// If new conversion is a "better match" than the original, replace the value.
					uniqueDivisions[uniqueDivisions.Count - 1] = division;
					lastConversionResult = conversionResult;

					// Remember that we fit the maximum value.
					usedLast = true;
				}
				else
				{
					// Ignore lower-quality conversions.
					usedLast = false;
				}

				// The result of the first unique entry is recorded, and usedFirst says whether the
				// current division started that entry.
				if (uniqueDivisions.Count == 1)
				{
					firstConversionResult = lastConversionResult;
					usedFirst = (uniqueDivisions.Count > startCount);
				}
			}

			// If they all convert to the same value, there is no point in providing multiple divisions.
			if (uniqueDivisions.Count == 1)
			{
				return null;
			}

			// If either edge division is an exact match, just use default visualization.
			if (uniqueDivisions.Count == 2)
			{
				// Two edges where either converts exactly add nothing over the default
				// visualization.
				if ((firstConversionResult == ConversionResult.Lossless) ||
					(lastConversionResult == ConversionResult.Lossless))
				{
					return null;
				}
			}

			return uniqueDivisions;
		}

		#endregion

		#region DivisionsState

		/// <summary>
		/// The state used to calculate a set of divisions.
		/// </summary>
		private sealed class DivisionsState
		{
			private readonly RangeDivisionsMode _mode;
			private readonly IDataMapperClone _clone;
			private readonly object _sourceDataStart;

			public DivisionsState(RangeDivisionsMode mode, ICloneableDataMapper dataMapper, object sourceDataStart, int divisionsEstimate)
			{
				_mode = mode;
				// A clone of the mapper is kept, so later changes to the live mapper don't change
				// the cached state.
				_clone = dataMapper != null ? dataMapper.CreateClone() : null;
				_sourceDataStart = sourceDataStart;
				DivisionsEstimate = divisionsEstimate;
			}

			/// <summary>
			/// Gets the estimated number of divisions.
			/// </summary>
			public int DivisionsEstimate { get; }

			/// <summary>
			/// Determines whether divisions calculated for the previous state can be used for this state.
			/// </summary>
			/// <param name="previous">The previous state.</param>
			/// <returns><see langword="true"/> iff the previous divisions can be used.</returns>
			public bool IsCompatible(DivisionsState previous)
			{
				return previous != null
					&& _mode.Equals(previous._mode)
					&& _clone != null
					&& previous._clone != null
					&& _clone.CanUpdate(previous._clone)
					&& previous._clone.CanUpdate(_clone)
					&& Equals(_sourceDataStart, previous._sourceDataStart)
					&& IsEstimateCompatible(previous);
			}

			private bool IsEstimateCompatible(DivisionsState previous)
			{
				var difference = DivisionsEstimate - previous.DivisionsEstimate;
				// The cache is reused only when the estimate is the same or one larger. For
				// example, a previous estimate of 5 allows 5 or 6 but not 4 or 7.
				return difference >= 0 && difference <= 1;
			}
		}

		#endregion
	}
}
