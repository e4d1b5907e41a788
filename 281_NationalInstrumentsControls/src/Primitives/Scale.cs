using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a base implementation of a scale element which maps values in a domain to values in
    /// a range.
    /// </summary>
    public abstract class Scale : FrameworkContentElement, IScale
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Scale()
        {
            // FrameworkContentElement does not derive from UIElement and has no Visibility of its
            // own, so the scale registers one. Undefined enum values are rejected, and a change
            // raises Invalidated.
            VisibilityProperty =
                DependencyProperty.Register(
                    nameof(Visibility),
                    typeof(Visibility),
                    typeof(Scale),
                    new PropertyMetadata(
                        Visibility.Visible,
                        VisibilityChangedShim),
                    DependencyPropertyCallbacks.IsValidEnum<Visibility>);

            // Label and its template, orientation and visibility have no change callbacks, so
            // setting them never raises Invalidated from this class.
            LabelProperty =
                DependencyProperty.Register(
                    "Label",
                    typeof(object),
                    typeof(Scale),
                    new PropertyMetadata(null));

            LabelTemplateProperty =
                DependencyProperty.Register(
                    "LabelTemplate",
                    typeof(DataTemplate),
                    typeof(Scale),
                    new PropertyMetadata(null));

            // Every value passes through the coercion callback before it is stored. The default is
            // Natural.
            LabelOrientationProperty =
                DependencyProperty.Register(
                    "LabelOrientation",
                    typeof(RelativeOrientation),
                    typeof(Scale),
                    new UIPropertyMetadata(
                        RelativeOrientation.Natural,
                        null,
                        DependencyPropertyCallbacks.CoerceNullToNone<RelativeOrientation>));

            LabelVisibilityProperty =
                DependencyProperty.Register(
                    "LabelVisibility",
                    typeof(Visibility),
                    typeof(Scale),
                    new PropertyMetadata(Visibility.Visible),
                    DependencyPropertyCallbacks.IsValidEnum<Visibility>);

            // Brushes.Black is a frozen brush shared by every scale that keeps the default.
            BaselineStrokeProperty =
                DependencyProperty.Register(
                    "BaselineStroke",
                    typeof(Brush),
                    typeof(Scale),
                    new PropertyMetadata(Brushes.Black));

            // The default is 1.0. No validation callback is registered, so this class enforces no
            // range on the thickness.
            BaselineStrokeThicknessProperty =
                DependencyProperty.Register(
                    "BaselineStrokeThickness",
                    typeof(double),
                    typeof(Scale),
                    new PropertyMetadata(1.0));
        }

        /// <summary>
        /// Identifies the <see cref="Visibility"/> property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty;

        /// <summary>
        /// Gets or sets the visibility of the scale.
        /// </summary>
        /// <seealso cref="Visibility"/>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <summary>
        /// Static callback that routes the change to the instance. Visibility is the only property
        /// here whose change raises Invalidated.
        /// </summary>
        private static void VisibilityChangedShim(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            Scale self = (Scale)d;

            self.OnVisibilityChanged();
        }

        /// <summary>
        /// Gets a <see cref="IDataMapper"/> object used to transform a value in the data domain to a
        /// value in the logical data range.
        /// </summary>
        /// <remarks>This method returns a different mapper depending on the type of scale.</remarks>
        /// <param name="context">The object that provides information about how and where
        /// the mapper is being used.</param>
        public abstract IDataMapper GetDataMapper(object context);

        /// <summary>
        /// Identifies the <see cref="Label"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty LabelProperty;

        /// <summary>
        /// Gets or sets the label for the scale.
        /// </summary>
        /// <seealso cref="Label"/>
        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="LabelTemplate"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty LabelTemplateProperty;

        /// <summary>
        /// Gets or sets the template for displaying the <see cref="Label"/> of the <see cref="Scale"/>.
        /// </summary>
        /// <remarks>
        /// You can use a label template if you want to present values using a
        /// custom template or you want to customize the visualization of the
        /// <see cref="Scale"/> label beyond what you can achieve with
        /// <see cref="LabelOrientation"/> and <see cref="LabelVisibility"/>.
        /// </remarks>
        /// <seealso cref="LabelTemplateProperty"/>
        public DataTemplate LabelTemplate
        {
            get { return (DataTemplate)GetValue(LabelTemplateProperty); }
            set { SetValue(LabelTemplateProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="LabelOrientation"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty LabelOrientationProperty;

        /// <summary>
        /// Gets or sets the logical orientation of the scale label.
        /// </summary>
        /// <seealso cref="LabelOrientation"/>
        public RelativeOrientation LabelOrientation
        {
            get { return (RelativeOrientation)GetValue(LabelOrientationProperty); }
            set { SetValue(LabelOrientationProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="LabelVisibility"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty LabelVisibilityProperty;

        /// <summary>
        /// Gets or sets the visibility of the label element associated with the axis.
        /// </summary>
        /// <seealso cref="LabelVisibility"/>
        public Visibility LabelVisibility
        {
            get { return (Visibility)GetValue(LabelVisibilityProperty); }
            set { SetValue(LabelVisibilityProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="BaselineStroke"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty BaselineStrokeProperty;

        /// <summary>
        /// Gets or sets the brush used to stroke baselines of the axis.
        /// </summary>
        /// <seealso cref="BaselineStroke"/>
        public Brush BaselineStroke
        {
            get { return (Brush)GetValue(BaselineStrokeProperty); }
            set { SetValue(BaselineStrokeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="BaselineStrokeThickness"/> dependency property object.
        /// </summary>
        public static readonly DependencyProperty BaselineStrokeThicknessProperty;

        /// <summary>
        /// Gets or sets the thickness of the baseline graphic element of the axis.
        /// </summary>
        /// <seealso cref="BaselineStrokeThickness"/>
        public double BaselineStrokeThickness
        {
            get { return (double)GetValue(BaselineStrokeThicknessProperty); }
            set { SetValue(BaselineStrokeThicknessProperty, value); }
        }

        /// <inheritdoc/>
        public event EventHandler Invalidated;

        IScalePresenter IScale.CreateDefaultPresenter(ScaleHost host)
        {
            // The host is checked here, so derived CreateDefaultPresenter overrides reached
            // through the interface always receive a non-null host.
            host.GuardParam(nameof(host)).NotNull();
            return CreateDefaultPresenter(host);
        }

        void IScale.OnInvalidated(EventArgs e)
        {
            OnInvalidated(e);
        }

        /// <summary>
        /// When implemented by a derived class, creates the default presenter for the scale.
        /// </summary>
        /// <param name="host">The <see cref="ScaleHost"/> for which to create the presenter.</param>
        /// <returns>The presenter.</returns>
        protected abstract IScalePresenter CreateDefaultPresenter(ScaleHost host);

        /// <inheritdoc/>
        public override string ToString()
        {
            // With no label, only the display type name is formatted. The extra Label argument has
            // no placeholder and does not appear.
            return Label == null
                ? "{0}".FormatWithCurrentCulture(GetType().GetDisplayName(), Label)
                : "{0}: Label={1}".FormatWithCurrentCulture(
                    GetType().GetDisplayName(),
                    Label);
        }

        /// <summary>
        /// Called when the visibility has changed.
        /// </summary>
        private void OnVisibilityChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="Invalidated"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> for the event.</param>
        protected virtual void OnInvalidated(EventArgs e)
        {
            // A null argument throws even when nothing is subscribed. With no handlers the call
            // does nothing else. Overrides that skip the base call stop the event from being
            // raised.
            e.GuardParam(nameof(e)).NotNull();
            Invalidated?.Invoke(this, e);
        }
    }
}
