using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.DataValues;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Describes a control that looks like a <see cref="TextBox"/> and edits <see cref="NIVariant"/> values;
    /// supports showing the type and value of the variant.
    /// </summary>
    [DefaultProperty("VariantValue")]
    [CLSCompliant(false)]
    [TemplatePart(Type = typeof(RenderedTextElement), Name = "PART_RenderedTextElement")]
    [TemplatePart(Type = typeof(ScrollViewer), Name = "PART_ContentHost")]
    public class VariantControl : TextBox, IInteractiveTemplateOwner
    {
        /// <summary>
        /// Identifies the VariantValue dependency property.
        /// </summary>
        public static readonly DependencyProperty VariantValueProperty =
            DependencyProperty.Register("VariantValue", typeof(NIVariant), typeof(VariantControl), new PropertyMetadata(null));

        static VariantControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VariantControl),
                new FrameworkPropertyMetadata(typeof(VariantControl)));
        }

        /// <summary>
        /// Gets or sets whether this control is the indicator (read-only) or control.
        /// </summary>
        public bool IsIndicator { get; set; }

        /// <summary>
        /// Entries in DataSource that are not NineGridData are added as null, not skipped.
        /// </summary>
        private List<NineGridData> GetRenderDataForLayout()
        {
            List<NineGridData> toRender = new List<NineGridData>();
            var backgroundImage = CommonRenderProperties.GetBackgroundImage(this);
            if (backgroundImage == null)
            {
                return toRender;
            }

            backgroundImage.DataSource.ForEach(x => toRender.Add(x as NineGridData));
            return toRender;
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            Size desiredSize = base.MeasureOverride(constraint);
            // Without the rendered-text part, the size from the base TextBox is used. Otherwise
            // the guideline layout replaces that size with the measured background grids and text
            // element.
            return RenderedTextElement == null
                ? desiredSize
                : GuidelineLayout.BeginLayout(
                    GetRenderDataForLayout(),
                    RenderedTextElement.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    constraint).MeasureAll();
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = arrangeBounds;
            // Only the text element is arranged here; the background grids are arranged again in
            // OnRender against RenderSize.
            if (RenderedTextElement != null)
            {
                GuidelineLayout.BeginLayout(
                    RenderedTextElement.ToEnumerable(),
                    GuidelineCollection.GetHorizontalGuidelines(this),
                    GuidelineCollection.GetVerticalGuidelines(this),
                    arrangeBounds).ArrangeAll();
            }
            else
            {
                size = base.ArrangeOverride(arrangeBounds);
            }

            // Runs after each arrange, because clipping and scroll-bar state, which decide the
            // template, are only known once layout is done.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);
            return size;
        }

        /// <inheritdoc/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Background grids are drawn only while the fast template is active.
            if (!CommonRenderProperties.ShouldRenderFastTemplate(this))
            {
                return;
            }

            var toRender = GetRenderDataForLayout();

            if (toRender.Any())
            {
                var layout = GuidelineLayout.BeginLayout(
                   toRender,
                   GuidelineCollection.GetHorizontalGuidelines(this),
                   GuidelineCollection.GetVerticalGuidelines(this),
                   this.RenderSize);
                layout.ArrangeAll();

                layout.RenderAll(this, drawingContext);
            }
        }

        #region VariantControl API

        /// <summary>
        /// Gets or sets the value of this control.
        /// </summary>
        public NIVariant VariantValue
        {
            get { return (NIVariant)GetValue(VariantValueProperty); }
            set { SetValue(VariantValueProperty, value); }
        }

        /// <summary>
        /// Identifies the ShowData dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowDataProperty =
            DependencyProperty.Register("ShowData", typeof(bool), typeof(VariantControl), new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether to show the data abbreviation or equivalent.
        /// </summary>
        public bool ShowData
        {
            get { return (bool)GetValue(ShowDataProperty); }
            set { SetValue(ShowDataProperty, value); }
        }

        /// <summary>
        /// Identifies the ShowInnerType dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowInnerTypeProperty =
            DependencyProperty.Register("ShowInnerType", typeof(bool), typeof(VariantControl), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether to show the inner type of the variant or not.
        /// </summary>
        public bool ShowInnerType
        {
            get { return (bool)GetValue(ShowInnerTypeProperty); }
            set { SetValue(ShowInnerTypeProperty, value); }
        }

        /// <inheritdoc />
        public bool CanSwitchToFastTemplateNow
        {
            get
            {
                // Only left-aligned text may use the fast template.
                if (TextAlignment != TextAlignment.Left)
                {
                    return false;
                }

                // In the full template, switching is allowed only when neither scroll bar is
                // shown. In the fast template, the clipped-text state together with the scroll-bar
                // settings decides.
                return RenderedTextElement == null
                    ? ContentHost == null || (ContentHost.ComputedVerticalScrollBarVisibility != Visibility.Visible && ContentHost.ComputedHorizontalScrollBarVisibility != Visibility.Visible)
                    : !RenderHelpers.ShouldTrySwitchTemplate(RenderedTextElement.TextIsClipped, HorizontalScrollBarVisibility, VerticalScrollBarVisibility);
            }
            // Writes are ignored; the value is always computed.
            set
            {
            }
        }

        private RenderedTextElement RenderedTextElement
        {
            get;
            set;
        }

        private ScrollViewer ContentHost
        {
            get;
            set;
        }

        #endregion

        #region IFramework implementation

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either part may be missing, and then stays null; every user checks for null.
            RenderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;

            ContentHost = GetTemplateChild("PART_ContentHost") as ScrollViewer;
        }

        #endregion IFramework implementation
    }

    /// <summary>
    /// Visual renderer interface that handles ensuring visuals have been properly rendered and can be
    /// made visible by pulling them out of an offsceen panel.
    /// </summary>
    [ExportVisualRenderer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class VisualRenderer : IVisualRenderer
    {
        /// <inheritdoc/>
        public void EnsureVisual(UIElement visual)
        {
            var oldRenderContext = Drawable.GetRenderContext(visual);
            try
            {
                // A bitmap rendering context already in place is kept; otherwise this renderer is
                // installed for the duration of the call.
                if (!(oldRenderContext is IBitmapRenderingDrawableContext))
                {
                    Drawable.SetRenderContext(visual, this);
                }

                VirtualizedGrid.SetSyncRender(visual, true);

                // Two layout iterations are required because of availability calculations
                visual.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                visual.Arrange(new Rect(visual.DesiredSize));
                visual.UpdateLayout();

                // The second pass lets sizes depend on the results of the first. Unbounded
                // constraints make each element take its desired size.
                visual.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                visual.Arrange(new Rect(visual.DesiredSize));
                visual.UpdateLayout();
            }
            finally
            {
                // Sync render and the previous context are restored even if layout throws.
                VirtualizedGrid.SetSyncRender(visual, false);
                Drawable.SetRenderContext(visual, oldRenderContext);
            }
        }

        /// <summary>
        /// The interface's form of <see cref="EnsureVisual(UIElement)"/>: the visual is laid out at once and hosted
        /// nowhere, so there is nothing to undo and nothing is returned to dispose.
        /// </summary>
        IDisposable IVisualRenderer.EnsureVisual(UIElement visual)
        {
            EnsureVisual(visual);
            return null;
        }

        /// <inheritdoc/>
        public BitmapSource RenderVisualsToBitmap(IEnumerable<UIElement> visuals, Brush background)
        {
            // DPI is taken from the first visual only; an empty sequence throws.
            Vector dpi = ExportVisualToImageHelpers.GetDpiScale(visuals.First());
            return ExportVisualToImageHelpers.CaptureVisuals(visuals, dpi, background);
        }
    }
}
