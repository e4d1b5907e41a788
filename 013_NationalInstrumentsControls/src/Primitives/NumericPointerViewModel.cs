namespace NationalInstruments.Controls.Primitives
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using System.Windows.Media;
	using NationalInstruments.Controls.Internal;
	using NationalInstruments.DataInfrastructure.Descriptors;
	using NationalInstruments.Restricted;
	using Create = NationalInstruments.Controls.Internal.Create;

	/// <include file='Primitives/NumericPointerViewModel.cs.xdoc' path='docs/doc[@for="NumericPointerViewModel"]/node()' />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class NumericPointerViewModel : DependencyObject
	{
		/// <summary>
		/// Held weakly so the view model, which becomes a visual's DataContext, does not keep its
		/// source control alive; Owner can therefore return null after collection.
		/// </summary>
		private readonly WeakReference _owner;
		/// <summary>
		/// Set only for linear pointers; it closes over the pointer's value and offset types so the
		/// non-generic update path can reach the typed fill mode logic.
		/// </summary>
		private Action<NumericPointerViewModel, LinearGradientBrush, NumericFillMode> _updateOpacityMask;

		/// <summary>
		/// Identifies the Source attached property.
		/// </summary>
		public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached(
			"Source", typeof(Control), typeof(NumericPointerViewModel), new PropertyMetadata(null, SourceChanged));

		// Creates the binding method for a given value type, offset type and control type.
		private static readonly IGenericMaker<Func<NumericPointerViewModel, Control, object>> _bindViewModelMaker = GenericMemberUtility.CreateMethodMaker<NumericPointerViewModel, Control, object>(
			() => BindToLinearNumericPointer<double, double, LinearNumericPointer<double, double>>(null, null),
			() => BindToRadialNumericPointer<double, double, RadialNumericPointer<double, double>>(null, null));

		/// <summary>
		/// Kept empty so the suppression has a target; registrations stay as field initializers.
		/// </summary>
		[SuppressMessage(
			"Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
			Justification = "AUTOGEN: Initializes static members.")]
		static NumericPointerViewModel()
		{
		}

		/// <summary>
		/// Construction binds only when the control derives from a closed NumericControl; any other
		/// control yields a view model with no bindings and default values.
		/// </summary>
		private NumericPointerViewModel(Control owner)
		{
			_owner = new WeakReference(owner);
			var controlType = owner.GetType();
			// Only the first closed match is used; Assignments[0] is the value type and
			// Assignments[1] the offset type, in NumericControl's parameter order.
			var closedGenericArgumentAssignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(NumericControl<,>), controlType).FirstOrDefault();
			if (closedGenericArgumentAssignments != null)
			{
				var valueType = closedGenericArgumentAssignments.Assignments[0];
				var offsetType = closedGenericArgumentAssignments.Assignments[1];
				// The maker picks the linear or radial binder matching controlType, so
				// SourceProperty bindings and _updateOpacityMask are set before the instance is
				// used.
				_bindViewModelMaker.Make(valueType, offsetType, controlType).Invoke(this, owner);
			}
		}

		/// <summary>
		/// A new view model replaces the element's DataContext each time Source changes to a
		/// non-null control; clearing Source leaves the previous view model in place.
		/// </summary>
		private static void SourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var nonControl = sender as FrameworkElement;
			var control = e.NewValue as Control;
			if (nonControl != null && control != null)
			{
				var viewModel = new NumericPointerViewModel(control);
				nonControl.DataContext = viewModel;
			}
		}

		/// <summary>
		/// Gets the control this view model is bound to.
		/// </summary>
		public Control Owner
		{
			// Returns null once the control has been collected.
			get { return _owner.Target.AssertTypeOrNull<Control>(); }
		}

		#region Shared Binding

		/// <summary>
		/// RelativeValue is pushed once after binding because the binding may not raise the change
		/// callback when the source value equals the 0 default.
		/// </summary>
		private static void BindToNumericPointer<TValue, TOffset, TControl>(NumericPointerViewModel viewModel, TControl control)
			where TControl : NumericPointer<TValue, TOffset>
		{
			viewModel.SetBinding(SourceRelativeValueProperty, Create.Binding(control, NumericPointer<TValue, TOffset>.RelativeValueProperty));
			viewModel.SetBinding(SourceBorderThicknessProperty, Create.Binding(control, Control.BorderThicknessProperty));
			viewModel.UpdateRelativeValue();
		}

		/// <summary>
		/// The key of the RelativeValue property.
		/// </summary>
		private static readonly DependencyPropertyKey RelativeValuePropertyKey = DependencyProperty.RegisterReadOnly(
			"RelativeValue", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(0d));

		/// <summary>
		/// Identifies the <see cref="RelativeValue"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RelativeValueProperty = RelativeValuePropertyKey.DependencyProperty;

		/// <summary>
		/// The key of the ScalarBorderThickness property.
		/// </summary>
		private static readonly DependencyPropertyKey ScalarBorderThicknessPropertyKey = DependencyProperty.RegisterReadOnly(
			"ScalarBorderThickness", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(0d));

		/// <summary>
		/// Identifies the <see cref="ScalarBorderThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ScalarBorderThicknessProperty = ScalarBorderThicknessPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the SourceRelativeValue property.
		/// </summary>
		private static readonly DependencyProperty SourceRelativeValueProperty = DependencyProperty.Register(
			"SourceRelativeValue", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(0d, SourceRelativeValueChanged));

		/// <summary>
		/// Any change to the bound source value is copied straight to the public read-only
		/// RelativeValue.
		/// </summary>
		private static void SourceRelativeValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.AssertType<NumericPointerViewModel>().UpdateRelativeValue();
		}

		/// <summary>
		/// Identifies the SourceBorderThickness property.
		/// </summary>
		private static readonly DependencyProperty SourceBorderThicknessProperty = DependencyProperty.Register(
			"SourceBorderThickness", typeof(Thickness), typeof(NumericPointerViewModel), new PropertyMetadata(new Thickness(), SourceBorderThicknessChanged));

		private static void SourceBorderThicknessChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.AssertType<NumericPointerViewModel>().UpdateScalarBorderThickness();
		}

		/// <summary>
		/// Kept separate from SourceRelativeValue so the public property stays read-only while the
		/// private one is the binding target.
		/// </summary>
		private void UpdateRelativeValue()
		{
			RelativeValue = SourceRelativeValue;
		}

		/// <summary>
		/// Averages the four sides into one number, e.g. left 1, top 2, right 3, bottom 2 gives 8 *
		/// .25 = 2.
		/// </summary>
		private void UpdateScalarBorderThickness()
		{
			var thickness = SourceBorderThickness;
			ScalarBorderThickness = (thickness.Left + thickness.Top + thickness.Right + thickness.Bottom) * .25;
		}

		#endregion Shared Binding

		#region Linear NumericPointer Binding

		/// <summary>
		/// Gets the owner as a linear numeric pointer, or null.
		/// </summary>
		public ILinearNumericPointerControl LinearOwner
		{
			get { return this.Owner as ILinearNumericPointerControl; }
		}

		/// <summary>
		/// The key of the FillOpacityMask property.
		/// </summary>
		private static readonly DependencyPropertyKey FillOpacityMaskPropertyKey = DependencyProperty.RegisterReadOnly(
			"FillOpacityMask", typeof(LinearGradientBrush), typeof(NumericPointerViewModel), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="FillOpacityMask"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FillOpacityMaskProperty = FillOpacityMaskPropertyKey.DependencyProperty;

		private static readonly DependencyProperty SourceIsInvertedProperty =
			DependencyProperty.Register(
				"SourceIsInverted",
				typeof(bool),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(false, UpdateLinearSettings));

		private static readonly DependencyProperty SourceOrientationProperty =
			DependencyProperty.Register(
				"SourceOrientation",
				typeof(Orientation),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(Orientation.Horizontal, UpdateLinearSettings));

		private static readonly DependencyProperty SourceFillModeProperty =
			DependencyProperty.Register(
				"SourceFillMode",
				typeof(NumericFillMode),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(null, UpdateLinearSettings));

		/// <summary>
		/// Returns null only to fit the maker's delegate signature.
		/// </summary>
		private static object BindToLinearNumericPointer<TValue, TOffset, TControl>(
			NumericPointerViewModel viewModel,
			TControl control)
			where TControl : LinearNumericPointer<TValue, TOffset>
		{
			// Must be assigned before the bindings below, since each binding can fire
			// UpdateLinearSettings, which invokes this delegate.
			viewModel._updateOpacityMask = UpdateOpacityMask<TValue, TOffset>;
			BindToNumericPointer<TValue, TOffset, TControl>(viewModel, control);
			viewModel.SetBinding(SourceFillModeProperty, Create.Binding(control, LinearNumericPointer<TValue, TOffset>.FillModeProperty));
			viewModel.SetBinding(SourceIsInvertedProperty, Create.Binding(control, LinearNumericPointer<TValue, TOffset>.IsInvertedProperty));
			viewModel.SetBinding(SourceOrientationProperty, Create.Binding(control, LinearNumericPointer<TValue, TOffset>.OrientationProperty));
			// Passing null as the old mode forces a fresh brush, because null never equals a
			// non-null fill mode by reference.
			viewModel.UpdateLinearSettings(null, control.FillMode);
			return null;
		}

		private static void UpdateLinearSettings(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.AssertType<NumericPointerViewModel>().UpdateLinearSettings(e.OldValue as NumericFillMode, e.NewValue as NumericFillMode);
		}

		/// <summary>
		/// A fill mode change gets a new brush so stops from the old mode never carry over;
		/// otherwise the existing brush is updated in place.
		/// </summary>
		private void UpdateLinearSettings(NumericFillMode oldFillMode, NumericFillMode newFillMode)
		{
			// Only use the same FillOpacityMask itself when the fillmode hasn't changed
			var opacityMask = object.ReferenceEquals(oldFillMode, newFillMode) ? this.FillOpacityMask : new LinearGradientBrush(null, 0);
			// A null new mode falls back to the owner's current fill mode, which needs the owner
			// to be linear and still alive.
			var fillMode = newFillMode ?? this.LinearOwner.FillMode;
			_updateOpacityMask(this, opacityMask, fillMode);
			// Assigned after the update so bindings see a brush that is already filled in.
			FillOpacityMask = opacityMask;
		}

		private static void UpdateOpacityMask<TValue, TOffset>(NumericPointerViewModel viewModel, LinearGradientBrush opacityMask, NumericFillMode fillMode)
		{
			// Throws unless the owner still exists and implements the typed pointer interface.
			var control = viewModel.Owner.AssertType<INumericPointerControl<TValue, TOffset>>();
			fillMode.UpdateOpacityMask(control, viewModel, opacityMask);
		}

		#endregion Linear NumericPointer Binding

		#region Radial NumericPointer Binding

		/// <summary>
		/// Gets the owner as a radial numeric pointer, or null.
		/// </summary>
		public IRadialNumericPointerControl RadialOwner
		{
			get { return this.Owner as IRadialNumericPointerControl; }
		}

		/// <summary>
		/// The key of the RadialDiameter property.
		/// </summary>
		private static readonly DependencyPropertyKey RadialDiameterPropertyKey = DependencyProperty.RegisterReadOnly(
			"RadialDiameter", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(0d));

		/// <summary>
		/// Identifies the <see cref="RadialDiameter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RadialDiameterProperty = RadialDiameterPropertyKey.DependencyProperty;

		/// <summary>
		/// The key of the RelativeOffset property.
		/// </summary>
		private static readonly DependencyPropertyKey RelativeOffsetPropertyKey = DependencyProperty.RegisterReadOnly(
			"RelativeOffset", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(0d));

		/// <summary>
		/// Identifies the <see cref="RelativeOffset"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RelativeOffsetProperty = RelativeOffsetPropertyKey.DependencyProperty;

		/// <summary>
		/// The key of the RelativeLength property.
		/// </summary>
		private static readonly DependencyPropertyKey RelativeLengthPropertyKey = DependencyProperty.RegisterReadOnly(
			"RelativeLength", typeof(double), typeof(NumericPointerViewModel), new PropertyMetadata(1d));

		/// <summary>
		/// Identifies the <see cref="RelativeLength"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RelativeLengthProperty = RelativeLengthPropertyKey.DependencyProperty;

		private static readonly DependencyProperty SourceWidthProperty =
			DependencyProperty.Register(
				"SourceWidth",
				typeof(double),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(0d, UpdateRadialSettings));

		private static readonly DependencyProperty SourceHeightProperty =
			DependencyProperty.Register(
				"SourceHeight",
				typeof(double),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(0d, UpdateRadialSettings));

		private static readonly DependencyProperty SourceScaleArcProperty =
			DependencyProperty.Register(
				"SourceScaleArc",
				typeof(ArcSweep),
				typeof(NumericPointerViewModel),
				new PropertyMetadata(null, UpdateRadialSettings));

		/// <summary>
		/// Returns null only to fit the maker's delegate signature.
		/// </summary>
		private static object BindToRadialNumericPointer<TValue, TOffset, TControl>(
			NumericPointerViewModel viewModel,
			TControl control)
			where TControl : RadialNumericPointer<TValue, TOffset>
		{
			BindToNumericPointer<TValue, TOffset, TControl>(viewModel, control);
			viewModel.SetBinding(SourceWidthProperty, Create.Binding(control, Control.ActualWidthProperty));
			viewModel.SetBinding(SourceHeightProperty, Create.Binding(control, Control.ActualHeightProperty));
			viewModel.SetBinding(SourceScaleArcProperty, Create.Binding(control, RadialNumericPointer<TValue, TOffset>.ScaleArcProperty));
			viewModel.UpdateRadialSettings();
			return null;
		}

		private static void UpdateRadialSettings(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.AssertType<NumericPointerViewModel>().UpdateRadialSettings();
		}

		/// <summary>
		/// Does nothing until a scale arc is bound, leaving offset 0, length 1 and diameter 0.
		/// </summary>
		private void UpdateRadialSettings()
		{
			var arcSweep = SourceScaleArc;
			if (arcSweep == null)
			{
				return;
			}

			// Angles become fractions of a full turn, e.g. start 135 and sweep 270 give offset
			// 0.375 and length 0.75.
			RelativeOffset = arcSweep.StartAngle / 360d;
			RelativeLength = arcSweep.SweepAngle / 360d;
			// The arc's relative bounds are scaled up to the full circle that fits the control's
			// actual size, so the width is that circle's diameter.
			var complementaryBounds = ArcSweep.GetFullBounds(arcSweep.GetRelativeBounds(), new Size(SourceWidth, SourceHeight), 0, 0);
			RadialDiameter = complementaryBounds.Width;
		}

		#endregion Radial NumericPointer Binding

		/// <summary>
		/// Gets the Source attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the Source from.</param>
		/// <returns>The attached Source.</returns>
		public static Control GetSource(UIElement element)
		{
			// Returns null when no source was attached.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (Control)element.GetValue(SourceProperty);
		}

		/// <summary>
		/// Sets the Source attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the Source to.</param>
		/// <param name="value">The Source value.</param>
		public static void SetSource(UIElement element, Control value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(SourceProperty, value);
		}

		/// <summary>
		/// Initializes a new instance of the NumericPointerViewModel class.
		/// </summary>
		public NumericPointerViewModel()
		{
			// This public constructor creates no owner or bindings; only the private one ties a
			// view model to a control.
			_owner = new WeakReference(null);
			FillOpacityMask = new LinearGradientBrush();
		}

		/// <summary>
		/// Gets the relative value of the source pointer.
		/// </summary>
		public double RelativeValue
		{
			get { return (double)GetValue(RelativeValueProperty); }
			private set { SetValue(RelativeValuePropertyKey, value); }
		}

		/// <summary>
		/// <see cref="ScalarBorderThickness" /> is the value in <see cref="SourceBorderThickness" />
		/// that is used for scalar calculations.
		/// </summary>
		public double ScalarBorderThickness
		{
			get { return (double)GetValue(ScalarBorderThicknessProperty); }
			private set { SetValue(ScalarBorderThicknessPropertyKey, value); }
		}

		private double SourceRelativeValue
		{
			get { return (double)GetValue(SourceRelativeValueProperty); }
			set { SetValue(SourceRelativeValueProperty, value); }
		}

		private Thickness SourceBorderThickness
		{
			get { return (Thickness)GetValue(SourceBorderThicknessProperty); }
			set { SetValue(SourceBorderThicknessProperty, value); }
		}

		/// <summary>
		/// Gets the value specifying the opacity-mask to apply to the <see cref="LinearNumericPointer{TValue,TOffset}"/> in
		/// order to render the gradient with the proper clamp. This dependency property is read-only.
		/// </summary>
		public LinearGradientBrush FillOpacityMask
		{
			get { return (LinearGradientBrush)GetValue(FillOpacityMaskProperty); }
			private set { SetValue(FillOpacityMaskPropertyKey, value); }
		}

		private bool SourceIsInverted
		{
			get { return (bool)GetValue(SourceIsInvertedProperty); }
			set { SetValue(SourceIsInvertedProperty, value); }
		}

		private Orientation SourceOrientation
		{
			get { return (Orientation)GetValue(SourceOrientationProperty); }
			set { SetValue(SourceOrientationProperty, value); }
		}

		private NumericFillMode SourceFillMode
		{
			get { return (NumericFillMode)GetValue(SourceFillModeProperty); }
			set { SetValue(SourceFillModeProperty, value); }
		}

		/// <summary>
		/// Gets the width and height of the complementary <see cref="ArcSweep"/> when using <see cref="RadialNumericPointer{TValue,TOffset}"/>.
		/// </summary>
		public double RadialDiameter
		{
			get { return (double)GetValue(RadialDiameterProperty); }
			private set { SetValue(RadialDiameterPropertyKey, value); }
		}

		/// <summary>
		/// Gets the offset of the gradient in the mask.
		/// </summary>
		public double RelativeOffset
		{
			get { return (double)GetValue(RelativeOffsetProperty); }
			private set { SetValue(RelativeOffsetPropertyKey, value); }
		}

		/// <summary>
		/// Gets the length of the gradient in the mask.
		/// </summary>
		public double RelativeLength
		{
			get { return (double)GetValue(RelativeLengthProperty); }
			private set { SetValue(RelativeLengthPropertyKey, value); }
		}

		private double SourceWidth
		{
			get { return (double)GetValue(SourceWidthProperty); }
			set { SetValue(SourceWidthProperty, value); }
		}

		private double SourceHeight
		{
			get { return (double)GetValue(SourceHeightProperty); }
			set { SetValue(SourceHeightProperty, value); }
		}

		private ArcSweep SourceScaleArc
		{
			get { return (ArcSweep)GetValue(SourceScaleArcProperty); }
			set { SetValue(SourceScaleArcProperty, value); }
		}
	}
}
