/*
 * Hosts an Image template part and fills it from the Data string, either by reusing an image
 * source already attached to that Image through PictureImageSourceBehavior or by drawing Data with
 * a private PictureDrawing. Changes to Data and ZoomFactor go through static shims to instance
 * handlers that do nothing until OnApplyTemplate has found the presenter. Once it is found, the
 * picture is redrawn and the zoom scale applied, so values set before the template arrives still
 * take effect. EraseFirst has no change callback and is read only when a redraw happens.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Simulates the native LabVIEW Picture indicator
    /// </summary>
    [TemplatePart(Name = "PART_DrawingPresenter", Type = typeof(Image))]
    public class PictureControl : Control
    {
        /// <summary>
        /// One drawing helper per control, reused for every redraw of Data.
        /// </summary>
        private readonly PictureDrawing _pictureDrawing = new PictureDrawing();

        /// <summary>
        /// Identifies the Data dependency property
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(string), typeof(PictureControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure
                                        | FrameworkPropertyMetadataOptions.AffectsRender, DataChangedShim));

        /// <summary>
        /// Identifies the VerticalScrollBarVisibility dependency property
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(PictureControl),
                                        new PropertyMetadata(ScrollBarVisibility.Disabled), DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>
        /// Identifies the HorizontalScrollBarVisibility dependency property
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(PictureControl),
                                        new PropertyMetadata(ScrollBarVisibility.Disabled), DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>
        /// Identifies the ZoomFactor dependency property.
        /// </summary>
        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register("ZoomFactor", typeof(double), typeof(PictureControl),
                                        new UIPropertyMetadata(100.0, ZoomFactorChangedShim, ZoomFactorCoerce));

        /// <summary>
        /// Identifies the EraseFirst dependency property.
        /// </summary>
        public static readonly DependencyProperty EraseFirstProperty = DependencyProperty.Register(
            "EraseFirst", typeof(bool), typeof(PictureControl), new PropertyMetadata(true));

        static PictureControl()
        {
            // Makes the control pick up the default style keyed by its own type, which must supply
            // the PART_DrawingPresenter Image.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PictureControl), new FrameworkPropertyMetadata(typeof(PictureControl)));
        }


        private void OnDataChanged()
        {
            // Before the template is applied there is nothing to draw into; the redraw in
            // InitializeDrawingPresenter covers changes made earlier.
            if (DrawingPresenter == null ) return;

            UpdatePicture();
        }

        private void UpdatePicture()
        {
            // Nothing is drawn unless the readiness check allows Release-level code.
            if (!CodeReadinessSupport.AllowReadiness(CodeReadiness.Release)) return;

            // An image source attached to the presenter through PictureImageSourceBehavior, for
            // example one copied from another PictureControl by UpdatePictureControlImageSource,
            // takes precedence over drawing Data.
            var renderedPicture = PictureImageSourceBehavior.GetPictureImageSource(DrawingPresenter);

            if (renderedPicture != null)
            {
                DrawingPresenter.Source = renderedPicture;
                return;
            }

            // Only reached when no attached source exists; Data is rendered, with EraseFirst
            // passed through to the drawing helper.
            var drawingImage = _pictureDrawing.DrawPicture(Data, EraseFirst);

            DrawingPresenter.Source = drawingImage;
        }

        private static object ZoomFactorCoerce(DependencyObject d, object baseValue)
        {
            // Any value that fails the positive-value check is replaced by the registered default
            // of 100, so the transform below never receives it.
            return (!DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>(baseValue)) ?
                ZoomFactorProperty.DefaultMetadata.DefaultValue : baseValue;
        }

        private void OnZoomFactorChanged()
        {
            // Until the template supplies the presenter there is no element to scale;
            // InitializeDrawingPresenter applies the current zoom afterwards.
            if (DrawingPresenter == null)
                return;

            UpdateDrawingPresenterTransform(ZoomFactor);
        }

        private void UpdateDrawingPresenterTransform(double zoomValue)
        {
            // ZoomFactor is a percentage, so 150 gives a scale of 1.5 on both axes.
            var zoomFactor = zoomValue / 100; // A zoomValue of 100% = 1, 50% = 0.5, etc.

            // Uniform scaling keeps the aspect ratio. Using LayoutTransform rather than
            // RenderTransform makes layout, and so any surrounding scrolling, see the scaled size.
            var zoomTransform = new ScaleTransform(zoomFactor, zoomFactor);
            DrawingPresenter.LayoutTransform = zoomTransform;
        }

        /// <summary>
        /// Applies the control template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous presenter is captured before the lookup replaces it.
            var oldDrawingPresenter = DrawingPresenter;
            // The as cast leaves DrawingPresenter null when the template lacks a matching Image,
            // and the change handlers then stay inactive.
            DrawingPresenter = GetTemplateChild("PART_DrawingPresenter") as Image;
            InitializeDrawingPresenter(oldDrawingPresenter, DrawingPresenter);
        }

        /// <summary>
        /// Gets or sets the Data property.
        /// </summary>
        public string Data
        {
            get { return (string)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// WPF property callbacks are static, so this forwards to the instance that owns the
        /// changed value.
        /// </summary>
        private static void DataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PictureControl)d).OnDataChanged();
        }

        /// <summary>
        /// Defines the visibility of the vertical scroll bar.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Defines the visibility of the horizontal scroll bar.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the zoom factor.
        /// </summary>
        public double ZoomFactor
        {
            get { return (double)GetValue(ZoomFactorProperty); }
            set { SetValue(ZoomFactorProperty, value); }
        }

        private static void ZoomFactorChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PictureControl)d).OnZoomFactorChanged();
        }

        /// <summary>
        /// Gets or sets the EraseFirst property.
        /// </summary>
        public bool EraseFirst
        {
            get { return (bool)GetValue(EraseFirstProperty); }
            set { SetValue(EraseFirstProperty, value); }
        }

        /// <summary>
        /// Set only in OnApplyTemplate; null means no template part is available yet.
        /// </summary>
        private Image DrawingPresenter { get; set; }

        private void InitializeDrawingPresenter(Image oldDrawingPresenter,
                                                Image newDrawingPresenter)
        {
            // Both steps run only when a new presenter exists, catching it up with the Data and
            // ZoomFactor values set before the template was applied.
            if (newDrawingPresenter != null)
            {
                UpdatePicture();
                UpdateDrawingPresenterTransform(ZoomFactor);
            }
        }
    }
}
