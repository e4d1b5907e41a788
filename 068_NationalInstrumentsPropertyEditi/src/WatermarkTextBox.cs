using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A <see cref="TextBox"/> which supports the Watermark feature.
    /// </summary>
    /// <remarks>
    /// <para>When <see cref="ShowWatermark"/> is true and the text box does not have focus,
    /// the watermark will be shown in the place of the text.</para>
    /// <para>The control template requires two named elements. The first is "PART_Watermark",
    /// which will be shown when the watermark is active, and the other is "ContentElement":
    /// the text editing control. Normally, this will be a ScrollViewer instance if you are
    /// not overriding the TextBox control template.</para>
    /// </remarks>
    [TemplatePart(Name = ContentElementPartName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = WatermarkPartName, Type = typeof(FrameworkElement))]
    public class WatermarkTextBox : TextBox
    {
        /// <summary>
        /// The identifier for the ShowWatermark dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowWatermarkProperty = DependencyProperty.Register(
            "ShowWatermark",
            typeof(bool),
            typeof(WatermarkTextBox),
            new PropertyMetadata(false, (sender, e) =>
            {
                if (sender is WatermarkTextBox textBox)
                {
                    textBox.UpdateWatermarkState();
                }
            }));
        /// <summary>
        /// The identifier for the WatermarkText dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty = DependencyProperty.Register(
            "WatermarkText",
            typeof(string),
            typeof(WatermarkTextBox),
            null);

        /// <summary>
        /// The identifier for the WatermarkBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkBrushProperty = DependencyProperty.Register(
            "WatermarkBrush",
            typeof(Brush),
            typeof(WatermarkTextBox),
            null);

        /// <summary>
        /// The identifier for the FocusSelectionMode dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusSelectionModeProperty = DependencyProperty.Register(
            "FocusSelectionMode",
            typeof(FocusSelectionMode),
            typeof(WatermarkTextBox),
            null);

        private const string ContentElementPartName = "ContentElement";
        private const string WatermarkPartName = "PART_Watermark";

        private FrameworkElement _contentElement;
        private FrameworkElement _watermark;
        private bool _hasFocus;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WatermarkTextBox"/> class.
        /// </summary>
        public WatermarkTextBox()
        {
            DefaultStyleKey = typeof(WatermarkTextBox);
        }

        /// <summary>
        /// Occurs when the text box has received focus.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Focus is recorded before the base call so the watermark state computed below sees
            // it.
            _hasFocus = true;
            base.OnGotFocus(e);

            // Any mode other than Caret, including the default, selects all text on focus.
            if (FocusSelectionMode != FocusSelectionMode.Caret)
            {
                SelectAll();
                // Releasing capture keeps a following mouse drag from replacing the select-all
                // with a drag selection.
                ReleaseMouseCapture();
            }

            UpdateWatermarkState();
        }

        /// <summary>
        /// Occurs when the text box has lost focus.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Cleared before the base call so the watermark can reappear once focus leaves.
            _hasFocus = false;
            base.OnLostFocus(e);

            UpdateWatermarkState();
        }
        
        /// <summary>
        /// Gets or sets whether the watermark is shown.
        /// </summary>
        /// <remarks>
        /// <para>Setting this value to false will show the text box value.
        /// Setting this value to true will show the watermark content while the
        /// text box does not have focus.</para>
        /// </remarks>
        public bool ShowWatermark
        {
            get
            {
                return (bool)GetValue(ShowWatermarkProperty);
            }
            set
            {
                SetValue(ShowWatermarkProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text to display as a watermark.
        /// </summary>
        public string WatermarkText
        {
            get
            {
                return (string)GetValue(WatermarkTextProperty);
            }
            set
            {
                SetValue(WatermarkTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush used for the watermark text.
        /// </summary>
        public Brush WatermarkBrush
        {
            get
            {
                return (Brush)GetValue(WatermarkBrushProperty);
            }
            set
            {
                SetValue(WatermarkBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selection mode to apply when the control is given focus.
        /// </summary>
        public FocusSelectionMode FocusSelectionMode
        {
            get
            {
                return (FocusSelectionMode)GetValue(FocusSelectionModeProperty);
            }
            set
            {
                SetValue(FocusSelectionModeProperty, value);
            }
        }

        /// <summary>
        /// Updates the watermark when the <see cref="ShowWatermark"/> property
        /// or the focus state changes.
        /// </summary>
        private void UpdateWatermarkState()
        {
            // The watermark shows only when requested and the box is unfocused; focusing always
            // reveals the text for editing.
            bool showWatermark = ShowWatermark && !_hasFocus;
            // Either part can be missing from a custom template; the matching visual change is
            // then skipped.
            if (_watermark != null)
            {
                _watermark.Visibility = showWatermark ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_contentElement != null)
            {
                // Opacity rather than visibility hides the text, so the editing element keeps its
                // layout and can still take focus.
                _contentElement.Opacity = showWatermark ? 0 : 1;
            }
        }

        /// <summary>
        /// Builds the visual tree for the <see cref="WatermarkTextBox"/> when a new template is applied.
        /// </summary>
        /// <remarks>
        /// The template parts will be overwritten if this method is called explicitly at a time
        /// other than when a new template is applied.
        /// </remarks>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Parts are looked up again on every template change so references from an old
            // template are dropped.
            _watermark = GetTemplateChild(WatermarkPartName) as FrameworkElement;
            _contentElement = GetTemplateChild(ContentElementPartName) as FrameworkElement;

            // Applies the current state right away, since ShowWatermark may have been set before
            // the template existed.
            UpdateWatermarkState();
        }
    }
}
