using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Draws the tick marks on scale divisions, either as one TickStrip holding every division or
    /// as one Path per division.
    /// </summary>
    internal class RangeDivisionsPresenter<TData> : ScaleDivisionsPresenter<TData>
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the TickShapeProperty dependency property, which is used to get and set the shape of the tick marks on the scale divsions.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
          Justification = "Part of standard property implementation.")]
        private static readonly DependencyProperty TickShapeProperty =
            DependencyProperty.RegisterAttached("TickShape", typeof(TickShape), typeof(RangeDivisionsPresenter<TData>),
                new PropertyMetadata(null, TickShapeChanged));

        /// <summary>
        /// Identifies the TickVisibilityProperty dependency property, which is used to get and set the visibility of the scale divison ticks.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
          Justification = "Part of standard property implementation.")]
        private static readonly DependencyProperty TickVisibilityProperty =
            DependencyProperty.Register("TickVisibility", typeof(Visibility), typeof(RangeDivisionsPresenter<TData>),
                new PropertyMetadata(Visibility.Visible, TickVisibilityChangedShim));

        #endregion
        /// <summary>
        /// Initializes the static members of the <see cref="RangeDivisionsPresenter{TData}"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static RangeDivisionsPresenter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDivisionsPresenter&lt;TData&gt;"/> class.
        /// </summary>
        /// <param name="scaleDivisions">The scale divisions to present.</param>
        /// <param name="sourceProperty">The dependency property on the <see cref="ScaleDivisions"/> that supplies the data.</param>
        public RangeDivisionsPresenter(ScaleLabeledDivisions scaleDivisions, DependencyProperty sourceProperty)
            : this(scaleDivisions, sourceProperty, RelativeScalePanelStack.MajorDivisions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDivisionsPresenter&lt;TData&gt;"/> class.
        /// </summary>
        /// <param name="scaleDivisions">The scale divisions to present.</param>
        /// <param name="sourceProperty">The dependency property on the <see cref="ScaleDivisions"/> that supplies the data.</param>
        /// <param name="stack">The stack in which to put tick strip visuals.</param>
        protected RangeDivisionsPresenter(ScaleDivisions scaleDivisions, DependencyProperty sourceProperty, RelativeScalePanelStack stack)
            : base(scaleDivisions, sourceProperty, stack, RelativeScalePanelGroup.DivisionTicks)
        {
            // Binds the attached TickShape property on the presenter itself, so changing the scale
            // divisions' tick mark raises TickShapeChanged.
            this.SetBinding(TickShapeProperty, Create.Binding(ScaleDivisions, ScaleDivisions.TickMarkProperty));
            // Binding tick visibility here makes OnTickVisibilityChanged run whenever the scale
            // divisions change it.
            this.SetBinding(TickVisibilityProperty, Create.Binding(ScaleDivisions, ScaleDivisions.TickVisibilityProperty));
        }

        /// <summary>
        /// Gets the margin within which the elements are considered occluded.
        /// </summary>
        protected override Thickness OcclusionMargin
        {
            get { return MathUtility.TickOcclusionMargin; }
        }

        /// <inheritdoc />
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            return ScaleDivisions.TickVisibility;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification="Moving to roslyn")]
        protected override UIElement UpdateRenderVisual(IList<TData> visibleDivisions)
        {
            // Reuses the existing strip when the first element is already one; otherwise a new
            // strip is created.
            TickStrip strip = Elements.FirstOrDefault() as TickStrip ?? CreateTickStrip();
            // Divisions are mapped from data values to positions through pooled buffers, which
            // both using blocks return when done.
            using (Buffer<TData> dataDivisions = BufferPool.Default.GetBuffer<TData>(visibleDivisions, Unit.None))
            using (Buffer<double> divisions = DataMapper.Map(dataDivisions))
            {
                // Replaces all strip divisions at once with the mapped positions.
                strip.Divisions.ReplaceAll(divisions, true);
            }

            return strip;
        }
        
        #region Tick Mark Shape

        /// <summary>
        /// Creates a tick strip.
        /// </summary>
        /// <returns>The tick strip.</returns>
        protected virtual TickStrip CreateTickStrip()
        {
            TickStrip strip = new TickStrip();
            // The strip binds its own appearance to the scale divisions, so later changes reach it
            // without a rebuild.
            strip.SetBinding(UIElement.VisibilityProperty, Create.Binding(this.ScaleDivisions, ScaleDivisions.TickVisibilityProperty));
            strip.SetBinding(TickStrip.PreferSeparateVisualsProperty, Create.Binding(this.ScaleDivisions, ControlConfiguration.PreferSeparateVisualsProperty));
            strip.SetBinding(TickStrip.TickShapeProperty, Create.Binding(this.ScaleDivisions, ScaleDivisions.TickMarkProperty));
            strip.SetBinding(TickStrip.TickSizeProperty, Create.Binding(this.ScaleDivisions, ScaleDivisions.TickSizeProperty));
            strip.SetBinding(TickStrip.TickBrushProperty, GetBrushBinding(Host));

            // A ZIndex of -1 keeps the strip behind other scale elements.
            Panel.SetZIndex(strip, -1);

            return strip;
        }

        /// <summary>
        /// Updates the visual that represents the <see cref="DivisionsPresenter{TData}.VisibleDivisions"/> at a specific index.
        /// </summary>
        /// <param name="index">The index of the division to update the visual for.</param>
        /// <param name="division">The division to update the visual for.</param>
        /// <param name="visual">The visual that represents the division.</param>
        /// <returns>True if a new visual was created or an existing one was altered; otherwise, false.</returns>
        protected override bool UpdateVisual(int index, TData division, ref UIElement visual)
        {
            // Each Path records the shape it was built with, so it is only rebuilt when the visual
            // is not a Path or its shape no longer matches the current tick mark.
            TickShape shape = ScaleDivisions.TickMark;
            Path path = visual as Path;
            if (path == null || GetTickShape(path) != shape)
            {
                // UpdateTickMark may create a new Path through the ref parameter, and path is then
                // used for the bindings below.
                visual = shape.UpdateTickMark(ref path);
                SetTickShape(visual, shape);
                RelativePanel.SetRelativeOrientation(visual, RelativeOrientation.Perpendicular);
                RelativePanel.SetRelativeHorizontalAlignment(visual, RelativeAlignment.Center);

                BindingBase binding = GetBrushBinding(Host);
                path.SetBinding(Shape.FillProperty, binding);
                path.SetBinding(Shape.StrokeProperty, binding);
                path.SetBinding(FrameworkElement.WidthProperty, Create.Binding(ScaleDivisions, "TickSize.Width"));
                path.SetBinding(FrameworkElement.HeightProperty, Create.Binding(ScaleDivisions, "TickSize.Height"));
                path.SetBinding(UIElement.VisibilityProperty, Create.Binding(ScaleDivisions, ScaleDivisions.TickVisibilityProperty));
            }


            // The first and last divisions get ZIndex 0 and are drawn above the inner ticks at -1;
            // with a single division, that one counts as an extremity.
            bool isExtremity = index == 0 || index == VisibleDivisions.Count - 1;
             Panel.SetZIndex(visual, isExtremity ? 0 : -1);
            return base.UpdateVisual(index, division, ref visual);
        }
        #endregion

        #region Other Members

        private BindingBase GetBrushBinding(ScaleHost host)
        {
            return GetBrushBinding(host, ScaleDivisions, ScaleDivisions.TickBrushProperty);
        }

        private static void TickShapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeDivisionsPresenter<TData> presenter = d as RangeDivisionsPresenter<TData>;
            // Only the per-division Path mode needs a rebuild here, because a TickStrip binds
            // TickShape directly and updates itself.
            if (presenter != null && presenter.Elements.Count > 0 && !(presenter.Elements[0] is TickStrip))
            {
                presenter.ScheduleUpdate("tick shape changed");
            }
        }

        /// <summary>
        /// Updates the tick visibility when changed.
        /// </summary>
        private void OnTickVisibilityChanged()
        {
            // Invalidating the host scale lets it react to the changed tick visibility; when there
            // is no host scale, nothing is done.
            if (HostScale != null)
            {
                HostScale.OnInvalidated(EventArgs.Empty);
            }
        }

        private Visibility TickVisibility
        {
            get { return (Visibility)GetValue(TickVisibilityProperty); }
            set { SetValue(TickVisibilityProperty, value); }
        }

        /// <summary>
        /// The callback is registered only on this type, so the cast holds for every instance that
        /// raises it.
        /// </summary>
        private static void TickVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RangeDivisionsPresenter<TData>)d).OnTickVisibilityChanged();
        }

        /// <summary>
        /// Reads the shape stored on a tick visual, which UpdateVisual compares to decide whether
        /// to rebuild it.
        /// </summary>
        private static TickShape GetTickShape(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (TickShape)element.GetValue(TickShapeProperty);
        }

        private static void SetTickShape(UIElement element, TickShape value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(TickShapeProperty, value);
        }
        #endregion
    }
}
