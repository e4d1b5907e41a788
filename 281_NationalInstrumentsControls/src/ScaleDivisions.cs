using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents the base class of a set of divisions presented on a scale: the tick marks, and what derived classes add to them.
    /// </summary>
    public abstract class ScaleDivisions : Freezable
    {
        /// <summary>Identifies the <see cref="TickMark"/> dependency property.</summary>
        public static readonly DependencyProperty TickMarkProperty = DependencyProperty.Register(
            nameof(TickMark), typeof(TickShape), typeof(ScaleDivisions), new PropertyMetadata(TickShape.Rectangle));

        /// <summary>Identifies the <see cref="TickVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty TickVisibilityProperty = DependencyProperty.Register(
            nameof(TickVisibility), typeof(Visibility), typeof(ScaleDivisions), new PropertyMetadata(Visibility.Visible),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>Identifies the <see cref="TickSize"/> dependency property.</summary>
        public static readonly DependencyProperty TickSizeProperty = DependencyProperty.Register(
            nameof(TickSize), typeof(Size), typeof(ScaleDivisions), new FrameworkPropertyMetadata(new Size(1, 5)));

        /// <summary>Identifies the <see cref="TickBrush"/> dependency property.</summary>
        public static readonly DependencyProperty TickBrushProperty = DependencyProperty.Register(
            nameof(TickBrush), typeof(Brush), typeof(ScaleDivisions), new PropertyMetadata(null));

        /// <summary>Identifies the MajorDivisionValues attached property: the major division values that a presenter
        /// last calculated for the element (a scale host), for other presenters of the same scale to share.</summary>
        public static readonly DependencyProperty MajorDivisionValuesProperty = DependencyProperty.RegisterAttached(
            "MajorDivisionValues", typeof(object), typeof(ScaleDivisions), new PropertyMetadata(null));

        /// <summary>Identifies the MinorDivisionValues attached property: the minor division values that a presenter
        /// last calculated for the element.</summary>
        public static readonly DependencyProperty MinorDivisionValuesProperty = DependencyProperty.RegisterAttached(
            "MinorDivisionValues", typeof(object), typeof(ScaleDivisions), new PropertyMetadata(null));

        /// <summary>Identifies the CalculatedDivisionsState attached property: the state the major divisions of the
        /// element were last calculated from.</summary>
        public static readonly DependencyProperty CalculatedDivisionsStateProperty = DependencyProperty.RegisterAttached(
            "CalculatedDivisionsState", typeof(object), typeof(ScaleDivisions), new PropertyMetadata(null));

        /// <summary>Gets the attached properties that hold calculated division values, major first.</summary>
        public static IList<DependencyProperty> AllDivisionValuesProperties { get; } =
            new ReadOnlyCollection<DependencyProperty>(new[] { MajorDivisionValuesProperty, MinorDivisionValuesProperty });

        /// <summary>Gets or sets the shape of the tick marks.</summary>
        public TickShape TickMark
        {
            get { return (TickShape)GetValue(TickMarkProperty); }
            set { SetValue(TickMarkProperty, value); }
        }

        /// <summary>Gets or sets the visibility of the tick marks.</summary>
        public Visibility TickVisibility
        {
            get { return (Visibility)GetValue(TickVisibilityProperty); }
            set { SetValue(TickVisibilityProperty, value); }
        }

        /// <summary>Gets or sets the size of the tick marks (width along the scale, length across it).</summary>
        public Size TickSize
        {
            get { return (Size)GetValue(TickSizeProperty); }
            set { SetValue(TickSizeProperty, value); }
        }

        /// <summary>Gets or sets the brush of the tick marks; null takes the foreground of the scale host's owner.</summary>
        public Brush TickBrush
        {
            get { return (Brush)GetValue(TickBrushProperty); }
            set { SetValue(TickBrushProperty, value); }
        }

        /// <summary>Returns the major division values calculated for the element.</summary>
        public static object GetMajorDivisionValues(DependencyObject element)
        {
            element.GuardParam(nameof(element)).NotNull();
            return element.GetValue(MajorDivisionValuesProperty);
        }

        /// <summary>Sets the major division values calculated for the element.</summary>
        public static void SetMajorDivisionValues(DependencyObject element, object value)
        {
            element.GuardParam(nameof(element)).NotNull();
            element.SetValue(MajorDivisionValuesProperty, value);
        }

        /// <summary>Returns the minor division values calculated for the element.</summary>
        public static object GetMinorDivisionValues(DependencyObject element)
        {
            element.GuardParam(nameof(element)).NotNull();
            return element.GetValue(MinorDivisionValuesProperty);
        }

        /// <summary>Sets the minor division values calculated for the element.</summary>
        public static void SetMinorDivisionValues(DependencyObject element, object value)
        {
            element.GuardParam(nameof(element)).NotNull();
            element.SetValue(MinorDivisionValuesProperty, value);
        }

        /// <summary>Returns the state the major divisions of the element were last calculated from.</summary>
        public static object GetCalculatedDivisionsState(DependencyObject element)
        {
            element.GuardParam(nameof(element)).NotNull();
            return element.GetValue(CalculatedDivisionsStateProperty);
        }

        /// <summary>Sets the state the major divisions of the element were last calculated from.</summary>
        public static void SetCalculatedDivisionsState(DependencyObject element, object value)
        {
            element.GuardParam(nameof(element)).NotNull();
            element.SetValue(CalculatedDivisionsStateProperty, value);
        }

        /// <summary>Creates the presenter that presents these divisions of the scale in the host.</summary>
        /// <param name="host">The scale host.</param>
        /// <param name="scale">The scale the divisions belong to.</param>
        /// <param name="sourceProperty">The property of the scale the divisions were assigned to.</param>
        /// <returns>The presenter.</returns>
        public IScalePresenter CreateDivisionsPresenter(ScaleHost host, IScale scale, DependencyProperty sourceProperty)
        {
            host.GuardParam(nameof(host)).NotNull();
            scale.GuardParam(nameof(scale)).NotNull();
            return CreateDivisionsPresenterCore(host, scale, sourceProperty);
        }

        /// <summary>Creates the presenter that presents these divisions of the scale in the host.</summary>
        /// <param name="host">The scale host.</param>
        /// <param name="scale">The scale the divisions belong to.</param>
        /// <param name="sourceProperty">The property of the scale the divisions were assigned to.</param>
        /// <returns>The presenter.</returns>
        protected abstract IScalePresenter CreateDivisionsPresenterCore(ScaleHost host, IScale scale, DependencyProperty sourceProperty);
    }
}
