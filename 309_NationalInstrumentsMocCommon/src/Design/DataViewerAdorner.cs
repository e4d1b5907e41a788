using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Shows a child control beside the adorned element, kept inside the adorner layer with 10-unit
    /// margins on top, bottom and right. Free space is cached in fields that hold NaN until
    /// measured, and they are reset on load and on window resize.
    /// </summary>
    internal class DebuggingFlyoutAdorner : ContentAdorner
    {
        #region Private Fields
        private string _lastDataViewIdentifier;
        /// <summary>
        /// The window is held weakly so this adorner does not keep it alive. Its size handler is
        /// removed on unload only if the window still exists.
        /// </summary>
        private WeakReference<Window> _window;
        #endregion

        #region Public Constructor

        /// <summary>
        /// Constructor for data viewer adorner
        /// </summary>
        /// <param name="adornedElement">Element that is being adorned (could be a terminal)</param>
        /// <param name="adornerControl">Control that is used to adorn the element</param>
        public DebuggingFlyoutAdorner(PlatformVisual adornedElement, PlatformVisual adornerControl) : base(adornedElement, adornerControl)
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            SizeChanged += OnSizeChanged;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Get the height of space available above the adorned element until it hits the top of visible area of the window
        /// </summary>
        public double TopAvailableHeight
        {
            get
            {
                // Stays NaN while no adorner layer is found. Every comparison against NaN is
                // false, so callers take their "does not fit" branches.
                if (AdornerLayer != null && double.IsNaN(_topAvailableHeight))
                {
                    var topOfAdornedElement = AdornedElement.TransformToVisual(AdornerLayer).Transform(new Point(0, 0));
                    // With the element's top at Y = 200 in the layer and a caption height of 23,
                    // this gives 200 - 23 - 10 = 167.
                    _topAvailableHeight = topOfAdornedElement.Y - System.Windows.SystemParameters.WindowCaptionHeight - _topMargin;
                }

                return _topAvailableHeight;
            }
        }

        /// <summary>
        /// Get the height of space available below the adorned element until it hits the bottom of visible area of the window
        /// </summary>
        public double BottomAvailableHeight
        {
            get
            {
                if (AdornerLayer != null && double.IsNaN(_bottomAvailableHeight))
                {
                    var topOfAdornedElement = AdornedElement.TransformToVisual(AdornerLayer).Transform(new Point(0, 0));
                    // Measured from the element's top, not its bottom, so the element's own height
                    // counts as space below. With a layer height of 800 and a top of 200, this
                    // gives 800 - 200 - 10 = 590.
                    _bottomAvailableHeight = AdornerLayer.ActualHeight - topOfAdornedElement.Y - _bottomMargin;
                }

                return _bottomAvailableHeight;
            }
        }

        /// <summary>
        /// Get the width of space available from the right of the terminal till the visible area of window 
        /// </summary>
        public double FullAvailableWidth
        {
            get
            {
                if (AdornerLayer != null && double.IsNaN(_fullAvailableWidth))
                {
                    var topOfAdornedElement = AdornedElement.TransformToVisual(AdornerLayer).Transform(new Point(0, 0));
                    // With a layer width of 1000, the element at X = 300 and 40 wide, this gives
                    // 1000 - 300 - 10 - 40 = 650.
                    _fullAvailableWidth = AdornerLayer.ActualWidth - topOfAdornedElement.X - _rightMargin - (AdornedElement as FrameworkElement).ActualWidth;
                }

                return _fullAvailableWidth;
            }
        }

        /// <summary>
        /// Get the height of space available above and below the adorned element until it hits the visible area of the window. TopAvailableHeight + BottomAvailableHeight
        /// </summary>
        public double FullAvailableHeight
        {
            // The element's Y cancels out, so this is the layer height minus the caption height
            // minus 20. With the numbers above it is 167 + 590 = 757.
            get { return TopAvailableHeight + BottomAvailableHeight; }
        }

        #endregion

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Layout may have moved since the last measurement, so the cached space is dropped and
            // recomputed on first read.
            _topAvailableHeight = double.NaN;
            _bottomAvailableHeight = double.NaN;
            _fullAvailableWidth = double.NaN;

            UpdateLocationAndSize(true);

            // The identifier is remembered only once the probe has a value. Until then, every size
            // change runs layout again.
            if (DebugProbeDataviewHasValue())
            {
                _lastDataViewIdentifier = GetDebugProbeDataViewIdentifier();
            }

            // Resizing the window changes the free space, so its size events also clear the cache
            // and re-run layout.
            var parentWindow = VisualTreeWalker.FindAncestorOfType<Window>(AdornedElement);
            if (parentWindow != null)
            {
                parentWindow.SizeChanged += StudioWindowSizeChanged;
                _window = new WeakReference<Window>(parentWindow);
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_window != null && _window.TryGetTarget(out Window window))
            {
                window.SizeChanged -= StudioWindowSizeChanged;
            }
        }

        private void StudioWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            _topAvailableHeight = double.NaN;
            _bottomAvailableHeight = double.NaN;
            _fullAvailableWidth = double.NaN;

            UpdateLocationAndSize(true);
        }

        /// <summary>
        /// Event happens when content size changes. For the data viewer, this changes adorner location to reposition adornment and updating dataviewer size
        /// </summary>
        private void OnSizeChanged(object sender, RoutedEventArgs e)
        {
            // A size change from a data view already laid out is ignored. This way the width and
            // height set by UpdateLocationAndSize do not trigger it again. The cached space is not
            // cleared here.
            if (_lastDataViewIdentifier != GetDebugProbeDataViewIdentifier())
            {
                UpdateLocationAndSize(true);

                // only update when this element actually has a value
                if (DebugProbeDataviewHasValue())
                {
                    _lastDataViewIdentifier = GetDebugProbeDataViewIdentifier();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the position of dataviewer, automatically called when dataviewer changes size
        /// Supports resizing when dataview is created
        /// </summary>
        /// <param name="updateSize"> true if resizing option is allowed </param>
        private void UpdateLocationAndSize(bool updateSize)
        {
            // X offset of the child: it starts at the terminal's right edge.
            var terminalWidth = (AdornedElement as FrameworkElement).ActualWidth;
            var dataViewerControl = Child.AsFrameworkElement as SimpleDebuggingProbeDataViewerControl;

            // set the width to DataView MinWidth/fullAvailableWidth if width is not smaller then Min width and fullAvailableWidth is smaller then dataview width
            if (dataViewerControl != null && FullAvailableWidth < ActualWidth && updateSize)
            {
                // data view control contains some elements. Calculate deltaWidth to set the DataView.Width
                var deltaWidth = dataViewerControl.ActualWidth - dataViewerControl.Probe.DataView.Width;
                // deltaWidth is the chrome around the data view. For a control 300 wide, a data
                // view 260 wide and 200 available, the width becomes 200 - 40 = 160, but never
                // less than MinWidth.
                dataViewerControl.Probe.DataView.Width = Math.Max(dataViewerControl.Probe.DataView.MinWidth, FullAvailableWidth - deltaWidth);
            }

            // set the height to DataView FullAvailableHeight any case
            // Set the Y position of the dataviewer according to available height
            // dataviewer will be positioned from adorned element's Y position till the available height (most of the times)
            if (FullAvailableHeight >= ActualHeight)
            {
                // dataviewer is positioned in the middle of the terminal (probe term is in the middle of dataview)
                var height = Math.Max(0, ActualHeight - BottomAvailableHeight);
                // The shift up is how much of the child does not fit below, capped at the top
                // space. For a height of 300 and 120 below, the shift is 180 unless less than 180
                // is free above.
                if (height > TopAvailableHeight)
                {
                    height = TopAvailableHeight;
                }

                // A negative Y moves the child up from the terminal's top edge.
                Position = new SMPoint(terminalWidth, -height);
            }
            else
            {
                // only resizes when it needs to. Default is to not resize dataview when setting position of adorner
                if (updateSize && dataViewerControl != null)
                {
                    // If the child cannot fit, the data view takes the whole free height, but
                    // never less than MinHeight.
                    dataViewerControl.Probe.DataView.Height = Math.Max(dataViewerControl.Probe.DataView.MinHeight, FullAvailableHeight);
                }

                // Aligned with the top of the free area.
                Position = new SMPoint(terminalWidth, -TopAvailableHeight);
            }
        }

        #endregion

        #region Private Helper methods

        /// <summary>
        /// Gets the unique identifier for the probe attached to this terminal. Returns string.Empty if child is not SimpleDebuggingProbeDataViewerControl
        /// </summary>
        /// <returns></returns>
        private string GetDebugProbeDataViewIdentifier()
        {
            // A non-probe child yields an empty string. Because the remembered identifier starts
            // as null, the first size change still runs layout.
            if (!(Child.AsFrameworkElement is SimpleDebuggingProbeDataViewerControl dataControl))
            {
                return string.Empty;
            }

            return dataControl.Probe.DataViewIdentifier;
        }

        /// <summary>
        /// Gets whether the data view of the probe has a value. Always returns true if child is not SimpleDebuggingProbeDataViewerControl
        /// </summary>
        /// <returns></returns>
        private bool DebugProbeDataviewHasValue()
        {
            // True for non-probe children, so their empty identifier is remembered at once.
            return !(Child.AsFrameworkElement is SimpleDebuggingProbeDataViewerControl dataControl) || (dataControl.Probe != null && dataControl.Probe.HasValue);
        }

        #endregion

        #region Private Fields

        private AdornerLayer AdornerLayer
        {
            get
            {
                if (_adornerLayer == null)
                {
                    // Found once and cached. A null result is looked up again on the next access.
                    _adornerLayer = VisualTreeWalker.GetVisualAncestorsOfType<AdornerLayer>(Child)
                                                  .FirstOrDefault();
                }

                return _adornerLayer;
            }
        }
        private AdornerLayer _adornerLayer;
        private double _topAvailableHeight = double.NaN;
        private double _bottomAvailableHeight = double.NaN;
        private double _fullAvailableWidth = double.NaN;

        private double _topMargin = 10;
        private double _bottomMargin = 10;
        private double _rightMargin = 10;
        #endregion
    }
}
