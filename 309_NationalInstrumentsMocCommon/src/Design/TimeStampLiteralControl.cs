using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class provides the control for rendering of the Timestamp Literal on the VI block diagram.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TimestampLiteralControl : TimeStampTextBoxPrecisionDateTime, ISizeBehavior
    {
        /// <summary>
        /// Found by name in the template and may be null if the template has no such part. The
        /// epoch text then falls back to the base rendering.
        /// </summary>
        private System.Windows.Controls.TextBlock _epochTextPlaceholder;

        /// <summary>
        /// Registers the ShowEpochText Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ShowEpochTextProperty = DependencyProperty.Register("ShowEpochText", typeof(bool), typeof(TimestampLiteralControl), new PropertyMetadata());

        /// <summary>
        /// This DependencyPrperty determines whether to show the nub or not. 
        /// Nubs are showed by default but are hidden when the TimestampLiteral is bound to a Front Panel Control.
        /// </summary>
        public static readonly DependencyProperty ShowNubProperty = DependencyProperty.Register("ShowNub", typeof(bool), typeof(TimestampLiteralControl));

        /// <summary>
        /// Gets or sets whether the epoch text is shown.
        /// </summary>
        public bool ShowEpochText
        {
            get { return (bool)GetValue(ShowEpochTextProperty); }
            set { SetValue(ShowEpochTextProperty, value); }
        }

        /// <summary>
        /// Returns or sets whether the nub is shown or not.
        /// </summary>
        public bool ShowNub
        {
            get { return (bool)GetValue(ShowNubProperty); }
            set { SetValue(ShowNubProperty, value); }
        }

        /// <summary>
        /// The TypedefImageData represents the type-def over lay image. 
        /// </summary>
        public static readonly DependencyProperty TypedefImageDataProperty = DependencyProperty.Register("TypedefImageData", typeof(NineGridData), typeof(TimestampLiteralControl), null);
        /// <summary>
        /// Gets or sets the type-def overlay image data.
        /// </summary>
        public NineGridData TypedefImageData
        {
            get { return (NineGridData)GetValue(TypedefImageDataProperty); }
            set { SetValue(TypedefImageDataProperty, value); }
        }

        static TimestampLiteralControl()
        {
            // Points the default style lookup at this type, so the control uses its own theme
            // style instead of the base text box's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TimestampLiteralControl), new FrameworkPropertyMetadata(typeof(TimestampLiteralControl)));
        }

        /// <summary>
        /// Returns an instance of the <see cref="TimestampLiteralControl"/> class.
        /// </summary>
        public TimestampLiteralControl()
        {
            // Size behavior is created and started in the constructor, so sizing is tracked before
            // the control is templated or shown.
            SizeBehavior = new ViewControlsSizeBehavior(this);
            //Initialize the behavior
            SizeBehavior.ViewSizeMode = ViewSizeMode.Constrained | ViewSizeMode.UseActualSize;
            SizeBehavior.Start();
        }

        /// <summary>
        /// The current size behavior for this view control.
        /// </summary>
        public ViewControlsSizeBehavior SizeBehavior { get; private set; }

        /// <summary>
        /// Invoked when the framework calls ApplyTemplate.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _epochTextPlaceholder = GetTemplateChild("PART_EpochPlaceholder") as System.Windows.Controls.TextBlock;
            // The placeholder part only exists after templating, so the text is recomputed once it
            // can be resolved.
            OnDisplayedValueChanged();
        }

        /// <summary>
        /// Will be called when Value is changed to update the text value
        /// </summary>
        protected override void OnValueChanged(PrecisionDateTime oldValue, PrecisionDateTime newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // The text is refreshed before ShowEpochText flips, so the placeholder already holds
            // the epoch string when it becomes visible.
            OnDisplayedValueChanged();
            ShowEpochText = newValue.Equals(LVTimeStampFormatter.LVEpoch);
        }

        /// <summary>
        /// When overridden, participates in rendering operations
        /// that are directed by the layout system.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The glyph overlay is drawn only when the control is hosted by a timestamp literal
            // view model. Standalone use renders the base only.
            var viewModel = ViewElementViewModel.GetViewModel(this) as TimestampLiteralViewModel;
            if(viewModel != null)
            {
                RenderData.Render(this, drawingContext, viewModel.GlyphData, RenderSize);
            }
        }

        /// <summary>
        /// Updates the text displayed in the view, showing the epoch text in its placeholder when the value is the epoch.
        /// </summary>
        protected override void OnDisplayedValueChanged()
        {
            if (_epochTextPlaceholder != null)
            {
                // At the epoch, the placeholder gets the formatter's epoch string and base text
                // rendering is skipped.
                if (CoercedValue.Equals(LVTimeStampFormatter.LVEpoch))
                {
                    _epochTextPlaceholder.Text = ValueFormatter.GetDisplayStringForEpoch();
                    return;
                }
            }
            base.OnDisplayedValueChanged();
        }
    }
}
