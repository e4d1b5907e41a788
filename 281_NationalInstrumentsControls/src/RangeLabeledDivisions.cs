using System;
using System.Windows;
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using AngleUtility = NationalInstruments.Controls.Internal.AngleUtility;
using Validation = NationalInstruments.Restricted.DalneLix;
namespace NationalInstruments.Controls
{
	/// <summary>Represents a divisions renderer that displays divisions and the relative value labels along an axis in a <see cref="RangeIndicatorScale{T}" />. </summary>
	public class RangeLabeledDivisions : ScaleLabeledDivisions
	{
		/// <summary>
		/// Cached per-type factories, filled once in the static constructor, that build the generic
		/// presenters for whatever data type a scale's data mapper reports.
		/// </summary>
		private static readonly IGenericMaker<Func<RangeLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>> _labelPresenterMaker;
		/// <summary>
		/// Typed on the base class rather than this class, so the tick factory only needs the
		/// members of ScaleLabeledDivisions.
		/// </summary>
		private static readonly IGenericMaker<Func<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>> _tickPresenterMaker;

		/// <inheritdoc />
		protected override IScalePresenter CreateDivisionsPresenterCore(ScaleHost host, IScale scale, DependencyProperty sourceProperty)
		{
			// The data mapper depends on both the host and the scale, so the presenter types are
			// chosen per call and the same divisions object can serve scales of different data
			// types.
			var dataMapper = scale.GetDataMapper(host);
			var tickPresenterFactory = _tickPresenterMaker.Make(dataMapper.DataType);
			var labelPresenterFactory = _labelPresenterMaker.Make(dataMapper.DataType);

			// Each factory call builds a new presenter bound to this instance and the given source
			// property; nothing is shared between hosts.
			var labelPresenter = labelPresenterFactory(this, sourceProperty);
			var tickPresenter = tickPresenterFactory(this, sourceProperty);

			// The composite renders its children in the order they are added, so the label
			// presenter must stay first and the tick presenter last.
			var compositeScalePresenter = new CompositeScalePresenter();
			// order matters so that ticks get rendered above tick labels
			compositeScalePresenter.Add(labelPresenter);
			compositeScalePresenter.Add(tickPresenter);
			return compositeScalePresenter;
		}

		#region Dependency Properties

		/// <summary>Identifies the RangeLabeledDivisions.Mode dependency property.</summary>
		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
			"Mode",
			typeof (RangeDivisionsMode),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(RangeDivisionsMode.Auto));

		/// <summary>Identifies the RangeLabeledDivisions.EditRangeValueFormatter dependency property.</summary>
		public static readonly DependencyProperty EditRangeValueFormatterProperty = DependencyProperty.Register(
			"EditRangeValueFormatter",
			typeof (ValueFormatter),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(null));

		/// <summary>Identifies the RangeLabeledDivisions.IsMinimumEditable attached dependency property.</summary>
		public static readonly DependencyProperty IsMinimumEditableProperty = DependencyProperty.RegisterAttached(
			"IsMinimumEditable",
			typeof (bool),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(BooleanBoxes.True));

		/// <summary>Identifies the RangeLabeledDivisions.IsMaximumEditable attached dependency property.</summary>
		public static readonly DependencyProperty IsMaximumEditableProperty = DependencyProperty.RegisterAttached(
			"IsMaximumEditable",
			typeof (bool),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(BooleanBoxes.True));

		/// <summary>Identifies the RangeLabeledDivisions.MinimumLabelAlignment dependency property.</summary>
		public static readonly DependencyProperty MinimumLabelAlignmentProperty = DependencyProperty.Register(
			"MinimumLabelAlignment",
			typeof (RelativeAlignment?),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(null));

		/// <summary>Identifies the RangeLabeledDivisions.MaximumLabelAlignment dependency property.</summary>
		public static readonly DependencyProperty MaximumLabelAlignmentProperty = DependencyProperty.Register(
			"MaximumLabelAlignment",
			typeof (RelativeAlignment?),
			typeof (RangeLabeledDivisions),
			new PropertyMetadata(null));

		#endregion

		#region Instance Properties

		/// <summary>Gets or sets whether the min and max code Divisions are to be marked in the displayed scale. </summary>
		public RangeDivisionsMode Mode
		{
			// The default is Auto, set in the property metadata above.
			get { return (RangeDivisionsMode) GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}

		/// <summary>Gets or sets the value formatter used for editing the range values. </summary>
		/// <remarks>If null, the <see cref="ScaleRangeBase.ViewportValueFormatter"/> is used.</remarks>
		public ValueFormatter EditRangeValueFormatter
		{
			// Null is the registered default, and in that case the viewport value formatter of the
			// range is used for editing.
			get { return (ValueFormatter) GetValue(EditRangeValueFormatterProperty); }
			set { SetValue(EditRangeValueFormatterProperty, value); }
		}

		/// <summary>Gets or sets the relative alignment for the minimum label.</summary>
		public RelativeAlignment? MinimumLabelAlignment
		{
			// Null is the registered default and means no alignment has been set for the minimum
			// label.
			get { return (RelativeAlignment?) GetValue(MinimumLabelAlignmentProperty); }
			set { SetValue(MinimumLabelAlignmentProperty, value); }
		}

		/// <summary>Gets or sets the relative alignment for the maximum label.</summary>
		public RelativeAlignment? MaximumLabelAlignment
		{
			// Null is the registered default and means no alignment has been set for the maximum
			// label.
			get { return (RelativeAlignment?) GetValue(MaximumLabelAlignmentProperty); }
			set { SetValue(MaximumLabelAlignmentProperty, value); }
		}

		#endregion

		#region Attached Properties

		/// <summary>
		/// The static makers have to be built from open generic types at run time, so they cannot
		/// be initialized inline in their field declarations.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static RangeLabeledDivisions()
		{
			// Closes RangeMajorDivisionsPresenter<> over a data type on request; the result takes
			// this class together with a source property.
			_labelPresenterMaker = GenericMemberUtility.CreateTypeMaker<RangeLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>(
				typeof (RangeMajorDivisionsPresenter<>));
			// Closes RangeDivisionsPresenter<> over a data type on request; the result takes any
			// ScaleLabeledDivisions together with a source property.
			_tickPresenterMaker = GenericMemberUtility.CreateTypeMaker<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>(
				typeof (RangeDivisionsPresenter<>));
		}
		/// <summary>Gets the value of the IsMinimumEditable dependency property.</summary>
		/// <param name="element">The target element.</param>
		/// <returns>The value of the RangeLabeledDivisions.IsMinimumEditable dependency property.</returns>
		public static bool GetIsMinimumEditable([NotNull] ScaleHost element)
		{
			// Rejects a null element before the property is read; an unset host returns the
			// registered default of true.
			Validation.NotNull(Validation.GuardParam(element, "element"));
			return (bool) element.GetValue(IsMinimumEditableProperty);
		}

		/// <summary>Sets the value of the RangeLabeledDivisions.IsMinimumEditable dependency property.</summary>
		/// <param name="element">The target element.</param>
		/// <param name="value">The value that should be set on the dependency property.</param>
		public static void SetIsMinimumEditable([NotNull] ScaleHost element, bool value)
		{
			// Rejects a null element before the value is written onto the host.
			Validation.NotNull(Validation.GuardParam(element, "element"));
			element.SetValue(IsMinimumEditableProperty, value);
		}

		/// <summary>Gets the value of the IsMaximumEditable dependency property.</summary>
		/// <param name="element">The target element.</param>
		/// <returns>The value of the RangeLabeledDivisions.IsMaximumEditable dependency property.</returns>
		public static bool GetIsMaximumEditable([NotNull] ScaleHost element)
		{
			// Rejects a null element before the property is read; an unset host returns the
			// registered default of true.
			Validation.NotNull(Validation.GuardParam(element, "element"));
			return (bool) element.GetValue(IsMaximumEditableProperty);
		}

		/// <summary>Sets the value of the RangeLabeledDivisions.IsMaximumEditable dependency property.</summary>
		/// <param name="element">The target element.</param>
		/// <param name="value">The value that should be set on the dependency property.</param>
		public static void SetIsMaximumEditable([NotNull] ScaleHost element, bool value)
		{
			// Rejects a null element before the value is written onto the host.
			Validation.NotNull(Validation.GuardParam(element, "element"));
			element.SetValue(IsMaximumEditableProperty, value);
		}
		
		#endregion

		/// <summary />
		protected override Freezable CreateInstanceCore()
		{
			// Freezable cloning goes through this factory, so each derived class needs its own
			// override to keep its type when copied.
			return new RangeLabeledDivisions();
		}
	}
}
