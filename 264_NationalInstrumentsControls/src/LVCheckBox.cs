namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using _CheckBox = System.Windows.Controls.CheckBox;

    /// <summary>
    /// A Boolean control that represents a true/false or yes/no choice.
    /// </summary>
    [DefaultProperty("Value")]
    [TemplatePart(Name = "PART_ContentPresenter", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_RenderedTextElement", Type = typeof(RenderedTextElement))]
    public class LVCheckBox : _CheckBox, IInteractiveTemplateOwner
    {
        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(LVCheckBox), new PropertyMetadata(false, ValueChanged));

        /// <summary>
        /// Identifies the ContentVisibilityDependency Property
        /// </summary>
        public static readonly DependencyProperty ContentVisibilityProperty = DependencyProperty.Register("ContentVisibility"
            , typeof(Visibility), typeof(LVCheckBox), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies the <see cref="LVCheckBox.ChangeVisualsWhenDisabled"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Set this property to true so the appropriate disabled visual will show on disabled boolean. Set this property to false so no visual
        /// change will occur when this control becomes disabled.
        /// </remarks>
        public static readonly DependencyProperty ChangeVisualsWhenDisabledProperty = DependencyProperty.Register("ChangeVisualsWhenDisabled",
            typeof(bool), typeof(LVCheckBox), new PropertyMetadata(true, null));

        /// <summary>
        /// Identifies the <see cref="LVCheckBox.IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly",
            typeof(bool), typeof(LVCheckBox), new PropertyMetadata(false, null));

        private ContentPresenter _contentPresenter;

        private RenderedTextElement _renderedTextElement;

        /// <summary>
        /// Starts true, so only the text alignment limits the switch until this is cleared through
        /// CanSwitchToFastTemplateNow.
        /// </summary>
        private bool _canSwitchToFast = true;

        /// <summary>
        /// Initializes the <see cref="LVCheckBox"/> class.
        /// </summary>
        static LVCheckBox()
        {
            // Ties the control to its own default style, where the template parts are expected to
            // be defined.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LVCheckBox), new FrameworkPropertyMetadata(typeof(LVCheckBox)));
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVCheckBox" /> class.
        /// </summary>
        public LVCheckBox()
        {
            // All three state events feed Value, so a click, a keyboard toggle or a code change to
            // IsChecked always updates Value.
            Checked += UpdateValue;
            Unchecked += UpdateValue;
            Indeterminate += UpdateValue;
        }

        /// <summary>
        /// Gets or sets a boolean value indicating that the control value.
        /// </summary>
        /// <value>
        /// The control value.
        /// </value>
        [Category("Value")]
        public bool Value
        {
            get
            {
                return (bool)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the <see cref="LVCheckBox"/> content will be visible.
        /// </summary>
        /// <value>The content visibility.</value>
        [Category("Appearance")]
        public Visibility ContentVisibility
        {
            get { return (Visibility)GetValue(ContentVisibilityProperty); }
            set { SetValue(ContentVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the appropriate disabled rendering visual when the control is disabled.
        /// </summary>
        public bool ChangeVisualsWhenDisabled
        {
            get { return (bool)GetValue(ChangeVisualsWhenDisabledProperty); }
            set { SetValue(ChangeVisualsWhenDisabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LVCheckBox"/> is readonly.
        /// </summary>
        /// <value><c>true</c> if it is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LVCheckBox"/> can switch to the fast template.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it can switch to the fast template; otherwise, <c>false</c>.
        /// </value>
        public bool CanSwitchToFastTemplateNow
        {
            // The fast template is offered only for left-aligned text, even when _canSwitchToFast
            // is true.
            get { return _canSwitchToFast && Block.GetTextAlignment(this) == TextAlignment.Left; }
            set { _canSwitchToFast = value; }
        }

        private ContentPresenter ContentPresenter => _contentPresenter;

        private RenderedTextElement RenderedTextElement => _renderedTextElement;

        /// <summary>
        /// Called when the <see cref="E:System.Windows.Controls.Control.QueryCursor" /> event occurs.
        /// </summary>
        /// <param name="e">The <see cref="QueryCursorEventArgs" /> that contains the event data.</param>
        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);
            // A disabled control returns a null cursor. Marking the event handled stops the base
            // class and parent elements from overriding the cursor.
            e.Cursor = IsEnabled ? Cursors.Arrow : null;
            e.Handled = true;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d.AssertType<LVCheckBox>();

            control.UpdateIsChecked((bool)e.NewValue);
        }

        private void UpdateIsChecked(bool newValue)
        {
            // Indeterminate (null) counts as false here, so setting Value to false while the box
            // is indeterminate leaves IsChecked null. The equality check also keeps the
            // Value-to-IsChecked-to-Value round trip from setting IsChecked again.
            if (IsChecked.GetValueOrDefault() != newValue)
            {
                this.SafeSetCurrentValue(ToggleButton.IsCheckedProperty, newValue);
            }
        }

        private void UpdateValue(object sender, EventArgs e)
        {
            // Indeterminate maps to false, since Value has no third state.
            var checkBoxValue = IsChecked.GetValueOrDefault();
            this.SafeSetCurrentValue(ValueProperty, checkBoxValue);
        }

        private List<NineGridData> GetRenderDataForLayout()
        {
            var toRender = new List<NineGridData>();

            var backgroundRenderDataCollection = CommonRenderProperties.GetBackgroundImage(this);
            // Background entries are added to the list ahead of the state images.
            backgroundRenderDataCollection?.DataSource.ForEach(x => toRender.Add(x as NineGridData));

            // Exactly one of the three state image sets is added, matching the nullable IsChecked
            // value. A missing image collection adds nothing.
            if (IsChecked == true)
            {
                var trueImageCollection = BooleanRenderProperties.GetTrueImage(this);
                trueImageCollection?.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }
            else if (IsChecked == false)
            {
                var falseImageCollection = BooleanRenderProperties.GetFalseImage(this);
                falseImageCollection?.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }
            else if (IsChecked == null)
            {
                var indeterminateImageCollection = BooleanRenderProperties.GetIndeterminateImage(this);
                indeterminateImageCollection?.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            }

            return toRender;
        }

        /// <summary>
        /// Measures the control using its render data and guidelines.
        /// </summary>
        /// <param name="constraint">The available size.</param>
        /// <returns>
        /// The size that this control determines it needs during layout.
        /// </returns>
        protected override System.Windows.Size MeasureOverride(Size constraint)
        {
            // The render data is gathered for every state before measuring, so the reserved size
            // depends on which state image is current.
            var toRender = GetRenderDataForLayout();

            var sizeToFit = base.MeasureOverride(constraint);

            // The rendered text element takes priority over the content presenter. When neither
            // part is in the template, the base measure result is returned instead of the
            // guideline layout.
            var content = RenderedTextElement as FrameworkElement ?? ContentPresenter;

            // The base measure runs first, but its result is used only when no content part was
            // found.
            return content != null ?
                GuidelineLayout.BeginLayout(toRender, content.ToEnumerable(), GuidelineCollection.GetHorizontalGuidelines(this), GuidelineCollection.GetVerticalGuidelines(this), constraint).MeasureAll()
                : sizeToFit;
        }

        /// <summary>
        /// Arranges the content of a <see cref="T:System.Windows.Controls.ContentPresenter" />.
        /// </summary>
        /// <param name="arrangeBounds">The size that this element should use to arrange its child element.</param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of the allocated sizes for child elements.
        /// </returns>
        protected override System.Windows.Size ArrangeOverride(Size arrangeBounds)
        {
            var sizeToFit = base.ArrangeOverride(arrangeBounds);

            var content = RenderedTextElement as FrameworkElement ?? ContentPresenter;

            if (content != null) GuidelineLayout.BeginLayout(content.ToEnumerable(), GuidelineCollection.GetHorizontalGuidelines(this), GuidelineCollection.GetVerticalGuidelines(this), arrangeBounds).ArrangeAll();

            // Checked after arranging, once the final size and guidelines have been applied to the
            // content.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);

            return sizeToFit;
        }

        /// <summary>
        /// Draws the content of a <see cref="T:System.Windows.Controls.ContentPresenter" /> object into a drawing context.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Images are drawn here only in fast mode; otherwise this returns without drawing
            // anything, and the elements of the applied template supply the visuals.
            if (!this.ShouldRenderFastTemplate())
            {
                return;
            }

            var toRender = GetRenderDataForLayout();

            GuidelineLayout.BeginLayout(toRender, GuidelineCollection.GetHorizontalGuidelines(this), GuidelineCollection.GetVerticalGuidelines(this), RenderSize).RenderAll(this, drawingContext);
        }

        private static void InitializeType()
        {
            // AffectsRender makes OnRender run again when IsChecked changes, so the fast drawing
            // path picks up the image set for the new state. The default here is false, not null.
            ToggleButton.IsCheckedProperty.OverrideMetadata(typeof(LVCheckBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>
        /// This method is invoked when the ApplyTemplate method is called.  This occurs after anything that was queued
        /// POST ApplyStyle has run, allowing it to override anything set by Style.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both parts are optional; either field stays null when its part is missing or has
            // another type, and layout falls back accordingly.
            _contentPresenter = GetTemplateChild("PART_ContentPresenter") as ContentPresenter;

            _renderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
        }
    }
}
