using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that can be selected. Unlike CheckBox, multiple RadioButtons that are siblings cannot be simultaneously selected.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Value")]
    [TemplatePart(Name = "PART_ContentPresenter", Type = typeof(System.Windows.Controls.ContentPresenter))]
    [TemplatePart(Name = "PART_RenderedTextElement", Type = typeof(RenderedTextElement))]
    public class LVRadioButton : System.Windows.Controls.RadioButton, IInteractiveTemplateOwner
    {
        /// <summary>
        /// Identifies the Value dependency property
        /// </summary>
        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// Identifies the ContentVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentVisibilityProperty;

        /// <summary>
        /// Identifies the ChangeVisualsWhenDisabled dependency property.
        /// </summary>
        public static readonly DependencyProperty ChangeVisualsWhenDisabledProperty;

        /// <summary>
        /// Identifies the TextWrapping dependency property.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty;

        private ContentPresenter _privateBackingFieldForProperty_ContentPresenter;

        private RenderedTextElement _privateBackingFieldForProperty_RenderedTextElement;

        /// <summary>
        /// Gets or sets if true the visuals of the radio button are updated when the it is disabled, otherwise if false
        /// the visuals are not updated when the radio button gets disabled. Updating the visuals will display the button in a disabled state.
        /// </summary>
        public bool ChangeVisualsWhenDisabled
        {
            get { return (bool)GetValue(ChangeVisualsWhenDisabledProperty); }
            set { SetValue(ChangeVisualsWhenDisabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the content
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Visibility ContentVisibility
        {
            get { return (Visibility)GetValue(ContentVisibilityProperty); }
            set { SetValue(ContentVisibilityProperty, value); }
        }

        private ContentPresenter ContentPresenter
        {
            get
            {
                return _privateBackingFieldForProperty_ContentPresenter;
            }
        }

        private RenderedTextElement RenderedTextElement
        {
            get
            {
                return _privateBackingFieldForProperty_RenderedTextElement;
            }
        }

        private bool _canSwitchToFast = true;

        /// <summary>
        /// Initializes the LVRadioButton type
        /// </summary>
        static LVRadioButton()
        {
            // Without this override the control would pick up the base RadioButton style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVRadioButton), new FrameworkPropertyMetadata(typeof(LVRadioButton)));

            ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(LVRadioButton),
                new PropertyMetadata(false, ValueChanged));

            ContentVisibilityProperty = DependencyProperty.Register("ContentVisibility", typeof(Visibility), typeof(LVRadioButton),
                new PropertyMetadata(Visibility.Visible));

            ChangeVisualsWhenDisabledProperty = DependencyProperty.Register("ChangeVisualsWhenDisabled", typeof(bool), typeof(LVRadioButton),
                new PropertyMetadata(true));

            TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(LVRadioButton),
                 new PropertyMetadata(TextWrapping.NoWrap));

            // This must run after the property registrations above, because it overrides metadata
            // on the inherited IsChecked property.
            InitializeType();
        }

        /// <summary>
        /// Builds a new instance of the LVRadioButton class.
        /// </summary>
        public LVRadioButton()
        {
            // These handlers copy user clicks back into Value. The three events together cover
            // every IsChecked transition.
            Checked += UpdateValue;
            Unchecked += UpdateValue;
            Indeterminate += UpdateValue;
        }

        /// <summary>
        /// Gets or sets whether the fast template path should be taken if all other requirements are met.
        ///
        /// This is an advanced configuration property for LVRadioButton. By default, LVRadioButton always will take the fast path if all
        /// other requirements are met. This is not always desirable, such as when using an expression in the text, so this property is
        /// provided to control this behavior. In an automated context, it is preferred to use code-queries to cause a template swap.
        /// However, for the case of manually-placed LVRadioButtons that are in a constantly changing situation (such as node arrows in
        /// an express dialog), this is undesirable and there doesn't seem to be a good way to write a code query to determine this.
        ///
        /// If a UI involves a dynamically changing text (e.g. numeric conversion), it may wish to set this property to false. This will
        /// cause the template swapping system to note this and change the template if the text changes before the RadioButton goes
        /// offscreen.
        ///
        /// </summary>
        public bool CanSwitchToFastTemplateNow
        {
            get
            {
                // This returns false whenever the text alignment is anything other than Left,
                // regardless of the value that was set.
                return _canSwitchToFast && Block.GetTextAlignment(this) == TextAlignment.Left;
            }
            set
            {
                _canSwitchToFast = value;
            }
        }

        /// <inheritdoc />
        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);

            // Marking the event handled keeps ancestors from replacing this cursor.
            e.Cursor = IsEnabled ? Cursors.Arrow : null;
            e.Handled = true;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setting IsChecked raises Checked or Unchecked, which writes the same value back into
            // Value. WPF skips the change callback when the value is unchanged, so the loop ends
            // after one round.
            GuardExtensions.AssertType<LVRadioButton>(d).UpdateIsChecked((bool)e.NewValue);
        }

        private void UpdateIsChecked(bool newValue)
        {
            this.SafeSetCurrentValue(IsCheckedProperty, newValue);
        }

        private void UpdateValue(object sender, EventArgs e)
        {
            // Indeterminate leaves IsChecked as null, and that maps to a Value of false.
            bool value = IsChecked.GetValueOrDefault();
            this.SafeSetCurrentValue(ValueProperty, value);
        }

        private List<NineGridData> GetRenderDataForLayout()
        {
            List<NineGridData> toRender = new List<NineGridData>();

            // The most pressing use case for faster templates is applying a nine grid to the radio button.

            RenderDataCollection backgroundImage = CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundImage == null)
            {
                return toRender;
            }

            // The background entries go first, and the checked-state image is added after them.
            backgroundImage.DataSource.ForEach<RenderData>((x) => toRender.Add(x as NineGridData));

            // Handle one step of abstraction, but don't necessarily be too smart before it's needed.
            if (IsChecked == true)
            {
                // A missing true image leaves just the background and does not fall back to the
                // false image.
                RenderDataCollection trueImage = BooleanRenderProperties.GetTrueImage(this);
                if (trueImage == null)
                {
                    return toRender;
                }

                trueImage.DataSource.ForEach<RenderData>((x) => toRender.Add(x as NineGridData));
            }
            else if (IsChecked == false)
            {
                RenderDataCollection falseImage = BooleanRenderProperties.GetFalseImage(this);
                if (falseImage == null)
                {
                    return toRender;
                }

                falseImage.DataSource.ForEach<RenderData>((x) => toRender.Add(x as NineGridData));
            }

            // When IsChecked is null neither state image is added, so only the background is
            // drawn.
            return toRender;
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            List<NineGridData> toRender = GetRenderDataForLayout();

            // The base measure still runs so that the template's children get measured, even when
            // its size is replaced below.
            Size result = base.MeasureOverride(constraint);

            // RenderedTextElement wins over ContentPresenter when the template has both.
            FrameworkElement ctrl = RenderedTextElement ?? (FrameworkElement)ContentPresenter;

            if (ctrl != null)
            {
                return GuidelineLayout.BeginLayout(
                    toRender,
                    ctrl.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    constraint).MeasureAll();
            }
            return result;
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = base.ArrangeOverride(arrangeBounds);
            FrameworkElement ctrl = RenderedTextElement ?? (FrameworkElement)ContentPresenter;

            if (ctrl != null)
            {
                // The text element is re-positioned along the guidelines, overriding where the
                // base arrange placed it.
                GuidelineLayout.BeginLayout(
                    ctrl.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    arrangeBounds).ArrangeAll();
            }

            // This runs on every arrange pass, after the element has been positioned.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);

            return result;
        }

        /// <inheritdoc/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (!this.ShouldRenderFastTemplate())
            {
                return;
            }

            List<NineGridData> toRender = GetRenderDataForLayout();
            // Unlike LVPasswordBox, the layout is built even when no images are present.
            GuidelineLayout.BeginLayout(
                toRender,
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
           RenderSize).RenderAll(this, drawingContext);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _privateBackingFieldForProperty_ContentPresenter = GetTemplateChild("PART_ContentPresenter") as ContentPresenter;

            _privateBackingFieldForProperty_RenderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
        }

        private static void InitializeType()
        {
            // AffectsRender makes a change of check state call OnRender again, so the true or
            // false image is redrawn.
            IsCheckedProperty.OverrideMetadata(
                typeof(LVRadioButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>
        /// Type-specific handling of the Value Property
        /// </summary>
        [System.ComponentModel.Category("Value")]
        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Type-specific handling of the TextWrapping property
        /// </summary>
        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }
    }
}
