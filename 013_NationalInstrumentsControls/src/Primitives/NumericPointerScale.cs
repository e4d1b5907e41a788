namespace NationalInstruments.Controls.Primitives
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using NationalInstruments.Controls;
	using NationalInstruments.Controls.Internal;
	using NationalInstruments.Restricted;
	using DependencyPropertyCallbacks = NationalInstruments.Controls.Internal.DependencyPropertyCallbacks;

	/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale"]/node()' />
	public static class NumericPointerScale
	{
		/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale.TargetOrientationProperty"]/node()' />
		public static readonly DependencyProperty TargetOrientationProperty =
			DependencyProperty.RegisterAttached(
				"TargetOrientation", typeof(Orientation), typeof(NumericPointerScale),
				new PropertyMetadata(Orientation.Horizontal), DependencyPropertyCallbacks.IsValidEnum<Orientation>);

		/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale.TargetPositionProperty"]/node()' />
		public static readonly DependencyProperty TargetPositionProperty =
			DependencyProperty.RegisterAttached(
				"TargetPosition", typeof(RelativePosition), typeof(NumericPointerScale),
				new PropertyMetadata(RelativePosition.Near), DependencyPropertyCallbacks.IsValidEnum<RelativePosition>);

		/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale.ScaleLocationProperty"]/node()' />
		public static readonly DependencyProperty ScaleLocationProperty =
			DependencyProperty.RegisterAttached(
				"ScaleLocation", typeof(RelativeLocation), typeof(NumericPointerScale),
				new PropertyMetadata(RelativeLocation.Near), DependencyPropertyCallbacks.IsValidEnum<RelativeLocation>);

		/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale.RangeProperty"]/node()' />
		public static readonly DependencyProperty RangeProperty =
			DependencyProperty.RegisterAttached(
				"Range", typeof(IRange), typeof(NumericPointerScale),
				new PropertyMetadata(null));

		/// <include file='Primitives/NumericPointerScale.cs.xdoc' path='docs/doc[@for="NumericPointerScale.IsRangeEditableProperty"]/node()' />
		public static readonly DependencyProperty IsRangeEditableProperty =
			DependencyProperty.RegisterAttached(
				"IsRangeEditable", typeof(bool), typeof(NumericPointerScale),
				new PropertyMetadata(false));

		/// <summary>
		/// The empty static constructor exists only to carry the suppression; the registrations
		/// above run as field initializers, so every property is registered before any accessor
		/// below can use it.
		/// </summary>
		[SuppressMessage(
			"Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
			Justification = "AUTOGEN: Initializes static members.")]
		static NumericPointerScale()
		{
		}

		/// <summary>
		/// Gets the TargetOrientation attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the attached TargetOrientation from.</param>
		/// <returns>The attached TargetOrientation.</returns>
		public static Orientation GetTargetOrientation(ScaleHost element)
		{
			// Accessors accept only ScaleHost, so these settings can be attached from code only to
			// scale hosts, even though the registration itself names no owner type restriction.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			// The cast is safe because registration validates values with IsValidEnum, so only
			// defined Orientation members can be stored; an unset element yields Horizontal.
			return (Orientation)element.GetValue(TargetOrientationProperty);
		}

		/// <summary>
		/// Sets the TargetOrientation attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the TargetOrientation to.</param>
		public static void SetTargetOrientation(ScaleHost element, Orientation value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			// An undefined Orientation value fails the IsValidEnum check and SetValue throws
			// instead of storing it.
			element.SetValue(TargetOrientationProperty, value);
		}

		/// <summary>
		/// Gets the TargetPosition attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the attached TargetPosition from.</param>
		/// <returns>The attached TargetPosition.</returns>
		public static RelativePosition GetTargetPosition(ScaleHost element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			// An unset element reports Near, the registered default.
			return (RelativePosition)element.GetValue(TargetPositionProperty);
		}

		/// <summary>
		/// Sets the TargetPosition attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the TargetPosition to.</param>
		public static void SetTargetPosition(ScaleHost element, RelativePosition value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(TargetPositionProperty, value);
		}

		/// <summary>
		/// Gets the ScaleLocation attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the attached ScaleLocation from.</param>
		/// <returns>The attached ScaleLocation.</returns>
		public static RelativeLocation GetScaleLocation(ScaleHost element)
		{
			// An unset element reports Near, the registered default.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (RelativeLocation)element.GetValue(ScaleLocationProperty);
		}

		/// <summary>
		/// Sets the ScaleLocation attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the ScaleLocation to.</param>
		public static void SetScaleLocation(ScaleHost element, RelativeLocation value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(ScaleLocationProperty, value);
		}

		/// <summary>
		/// Gets the Range attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the Range from.</param>
		/// <returns>The attached Range.</returns>
		public static IRange GetRange(ScaleHost element)
		{
			// Range has no default and no validation, so callers must expect null on any host
			// where it was never set.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (IRange)element.GetValue(RangeProperty);
		}

		/// <summary>
		/// Sets the Range attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the Range to.</param>
		public static void SetRange(ScaleHost element, IRange value)
		{
			// Null is accepted here and clears nothing; it simply stores null, which matches the
			// registered default.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(RangeProperty, value);
		}

		/// <summary>
		/// Gets the IsRangeEditable attached to the specified element.
		/// </summary>
		/// <param name="element">The element to retrieve the IsRangeEditable from.</param>
		/// <returns>The attached IsRangeEditable.</returns>
		public static bool GetIsRangeEditable(ScaleHost element)
		{
			// Defaults to false, so a range is read-only unless a host opts in.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (bool)element.GetValue(IsRangeEditableProperty);
		}

		/// <summary>
		/// Sets the IsRangeEditable attached to the specified element.
		/// </summary>
		/// <param name="element">The element to attach the IsRangeEditable to.</param>
		public static void SetIsRangeEditable(ScaleHost element, bool value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(IsRangeEditableProperty, value);
		}
	}
}
