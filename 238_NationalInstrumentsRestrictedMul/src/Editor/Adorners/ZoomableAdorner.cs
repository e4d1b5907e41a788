using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Core;

using VisualCollection = System.Windows.Media.VisualCollection;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// An adorner that wraps a visual element and provides methods to zoom in and out.
    /// </summary>
    public abstract class ZoomableAdorner : Adorner
    {
        /// <summary>
        /// Upper bound on the scale applied to the adorner. Past 4×, the labels stop growing while
        /// the diagram keeps zooming.
        /// </summary>
        private const double MaxZoom = 4.0;

        private double _zoomLevel;
        private readonly VisualCollection _visualChildren;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomableAdorner"/> class.
        /// </summary>
        /// <param name="visual">The element to be adorned.</param>
        /// <param name="adornerVisual">The adorner visual.</param>
        /// <param name="viewModel">The ViewModel.</param>
        /// <param name="initialZoomLevel">The initial zoom level.</param>
        protected ZoomableAdorner(UIElement visual, FrameworkElement adornerVisual, InformationAdornerViewModel viewModel, double initialZoomLevel)
            : base(visual)
        {
            VerticalOffset = 0;
            HorizontalOffset = 0;

            AdornerVisual = adornerVisual;
            AdornerVisual.DataContext = viewModel;
            _zoomLevel = initialZoomLevel;
            // The adorner visual is the only child. VisualChildrenCount and GetVisualChild expose
            // it to WPF from this collection.
            _visualChildren = new VisualCollection(this)
            {
                AdornerVisual
            };

            // Gives the ViewModel a reference to the visual that displays it.
            viewModel.AdornerVisual = AdornerVisual;
        }

        /// <summary>
        /// Gets or sets the zoom level.
        /// </summary>
        public double ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }

            set
            {
                // Setting an equal value skips the adorner-layer update. Double.Equals treats NaN
                // as equal to NaN.
                if (!value.Equals(_zoomLevel))
                {
                    _zoomLevel = value;
                    UpdateVisual();
                }
            }
        }

        /// <summary>
        /// Gets or sets the visual of the adorner.
        /// </summary>
        protected internal FrameworkElement AdornerVisual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the constrained zoom level such that max zoom is not exceeded.
        /// </summary>
        protected double ConstrainedZoomLevel
        {
            get
            {
                // For example, 6.0 becomes 4.0, while 2.5 stays 2.5.
                return ZoomLevel < MaxZoom ? ZoomLevel : MaxZoom;
            }
        }

        /// <summary>
        /// The vertical offset to apply when determining the placement of the adorner. Additional offset is also
        /// incurred through CalculateAdornerOriginOffset.
        /// </summary>
        protected int VerticalOffset
        {
            get;
            set;
        }

        /// <summary>
        /// The horizontal offset to apply when determining the placement of the adorner. Additional offset is also
        /// incurred through CalculateAdornerOriginOffset.
        /// </summary>
        protected int HorizontalOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Calculates the offset at which the adorner should be placed.
        /// </summary>
        /// <param name="adornedVisualBounds">The bounds of the adorned visual.</param>
        /// <param name="adornerWidth">The width of the adorner.</param>
        /// <param name="adornerHeight">The height of the adorner.</param>
        /// <returns>An offset at which to place the adorner.</returns>
        protected abstract Point CalculateAdornerOriginOffset(Rect adornedVisualBounds, double adornerWidth, double adornerHeight);

        /// <summary>
        /// Determine whether a property has messages that affect the adorner's behavior.
        /// </summary>
        /// <param name="propertyName">The name of the property in question.</param>
        /// <returns>True if this adorner uses the property to determine its behavior; otherwise, false.</returns>
        protected virtual bool PropertyAffectsAdorner(string propertyName)
        {
            // By default only Top and Left, which move the adorned item, trigger a relayout.
            // Subclasses can add more names.
            return propertyName.Equals(LocalizationHelpers.NotLocalized("Top")) ||
                propertyName.Equals(LocalizationHelpers.NotLocalized("Left"));
        }

        /// <summary>
        /// A callback called when the ViewModel changes.
        /// </summary>
        /// <param name="sender">The object initiating the call.</param>
        /// <param name="args">Additional information about the event.</param>
        protected void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (PropertyAffectsAdorner(args.PropertyName))
            {
                UpdateVisual();
            }
        }

        /// <summary>
        /// Update the adorner in response to external property changes.
        /// </summary>
        protected void UpdateVisual()
        {
            // Before the adorned element is in a tree with an adorner layer, there is nothing to
            // update and the call does nothing.
            var adornerLayer = AdornerLayer.GetAdornerLayer(AdornedElement);
            if (adornerLayer != null)
            {
                adornerLayer.Update();
            }
        }

        /// <summary>
        /// Tests whether the viewModel is the ViewModel the adorner wraps.
        /// </summary>
        /// <param name="viewModel">The ViewModel in question.</param>
        /// <returns>True if the adorner wraps the ViewModel; otherwise, false.</returns>
        public virtual bool WrapsViewModel(object viewModel)
        {
            // Compares references against the visual's DataContext, which the constructor set to
            // the ViewModel.
            return viewModel == AdornerVisual.DataContext;
        }

        /// <summary>
        /// Gets the transform to apply to the adorner.
        /// </summary>
        /// <param name="transform">A transform relative to the adorner's original transform.</param>
        /// <returns>A transform to apply to the adorner.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransform deTransform = base.GetDesiredTransform(transform);
            MatrixTransform matrixTransform = deTransform as MatrixTransform;
            // Transforms that are not matrix transforms are returned unchanged and do not get the
            // zoom scale.
            if (matrixTransform == null)
            {
                return deTransform;
            }

            // Keeps only the translation from the base matrix and uses the constrained zoom as a
            // uniform scale. For example, at zoom 6 the label is drawn at 4×.
            return new MatrixTransform(ConstrainedZoomLevel, 0, 0, ConstrainedZoomLevel, matrixTransform.Matrix.OffsetX, matrixTransform.Matrix.OffsetY);
        }

        /// <summary>
        /// Gets the number of child elements in the visual collection.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        /// <summary>
        /// Gets a visual child at the specified index of the visual collection.
        /// </summary>
        /// <param name="index">The zero-based index of the child element in the collection.</param>
        /// <returns>The child element.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// Provides a method to determine the desired size of the control given a constraint size.
        /// </summary>
        /// <param name="constraint">The size within which the control should be constrained.</param>
        /// <returns>The desired size of the control.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The desired size is whatever the single child visual asks for within the constraint.
            AdornerVisual.Measure(constraint);
            return AdornerVisual.DesiredSize;
        }

        /// <summary>
        /// Arranges the element to its desired size.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that should be used to arrange the child.</param>
        /// <returns>A Size object that represents the actual new size the child element will take.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var adornedElement = (FrameworkElement)AdornedElement;
            // The adorner is drawn scaled by ConstrainedZoomLevel, so the adorned bounds are
            // converted to the adorner's local units. For example, a width of 100 at zoom 6 gives
            // 100 × 6 / 4 = 150 local units, which draw as 600, the node's on-screen width. At
            // zoom 4 or below the ratio is 1. ZoomLevel must be positive, because zero makes both
            // ratios 0/0.
            double zoomedWidth = adornedElement.ActualWidth * ZoomLevel / ConstrainedZoomLevel;
            double zoomedHeight = adornedElement.ActualHeight * ZoomLevel / ConstrainedZoomLevel;

            // Each subclass decides placement relative to these zoom-adjusted bounds and the
            // label's current size.
            Point cableLocation = CalculateAdornerOriginOffset(new Rect(0, 0, zoomedWidth, zoomedHeight), AdornerVisual.ActualWidth, AdornerVisual.ActualHeight);

            Rect rect = new Rect(cableLocation.X, cableLocation.Y, AdornerVisual.ActualWidth, AdornerVisual.ActualHeight);

            AdornerVisual.Arrange(rect);
            return AdornerVisual.RenderSize;
        }
    }
}
