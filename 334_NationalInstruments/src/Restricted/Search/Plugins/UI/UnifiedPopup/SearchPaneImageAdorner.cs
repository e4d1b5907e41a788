using NationalInstruments.Search;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A visual decorator based on the adorner layer that reserves space for an image in the layout
    /// at the specified point and has a maximum width and height of 32. The image is only displayed based on the viewmodel
    /// </summary>
    public class SearchPaneImageAdorner : Adorner
    {
        private readonly Image _image;
        private Point _offset;
        /// <summary>
        /// Starts at the 32x32 cap until the first measure computes the real size.
        /// </summary>
        private Size _availableSize = new Size(MaxWidthHeight, MaxWidthHeight);

        private readonly VisualCollection _visualChildren;

        /// <summary>
        /// Set again by SetImagePath so that a new icon is re-measured against the cap.
        /// </summary>
        private bool _firstMeasure = true;
        private const double MaxWidthHeight = 32;

        /// <summary>
        /// Creates and arranges an image adorner for an element
        /// </summary>
        public SearchPaneImageAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _visualChildren = new VisualCollection(this);
            _image = new Image();
            _visualChildren.Add(_image);
        }

        /// <summary>
        /// Sets or gets the position relative to the adorned element at which to place the image in the layout
        /// </summary>
        public Point Position
        {
            get => _offset;
            // Setting the position asks the adorner layer to lay out again; this does nothing
            // until the adorner has been added to a layer.
            set
            {
                _offset = value;
                UpdatePosition();
            }
        }

        private void UpdatePosition()
        {
            //update the adorner when the position is changed
            if (Parent is AdornerLayer adorner)
                adorner.Update(AdornedElement);
        }

        /// <summary>
        /// Sets the image path to show in the layout based on the hit. 
        /// </summary>
        public void SetImagePath(HitViewModel hitViewModel)
        {
            // A null hit leaves the previous icon in place.
            if (null != hitViewModel)
            {
                _image.Source = hitViewModel.Icon;
                // None keeps the icon at its natural size unless the measure step finds that it is
                // larger than the cap.
                _image.Stretch = Stretch.None;
                _firstMeasure = true;
                InvalidateMeasure();
            }
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => _visualChildren.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            // The natural size is measured only once per icon. An icon larger than 32 in either
            // dimension is shrunk uniformly into a 32x32 box, so a 64x48 icon is drawn at 32x24.
            if (_firstMeasure)
            {
                _firstMeasure = false;
                _image.Measure(availableSize);
                if (_image.DesiredSize.Width > MaxWidthHeight || _image.DesiredSize.Height > MaxWidthHeight)
                {
                    _image.Stretch = Stretch.Uniform;
                    _availableSize = new Size(MaxWidthHeight, MaxWidthHeight);
                }
                else
                {
                    _availableSize = _image.DesiredSize;
                }
            }

            // Each later measure reuses the cached size, so the reserved space stays fixed
            // whatever size the layout offers.
            _image.Measure(_availableSize);
            return _image.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The image is placed at Position relative to the adorned element, using the cached
            // size rather than finalSize.
            _image.Arrange(new Rect(_offset, _availableSize));
            return finalSize;
        }
    }
}
