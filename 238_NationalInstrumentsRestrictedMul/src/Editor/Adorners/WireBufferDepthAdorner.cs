/*
 * Adorner that displays a wire's buffer depth, centred on the wire segment chosen by
 * WireBufferLocator. It listens weakly to its view model's property changes and redraws through
 * the dispatcher, so UpdateVisual runs on the adorner's owning thread whichever thread raised the
 * change.
 */
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    public class WireBufferDepthAdorner : ZoomableAdorner
    {
        private readonly WireBufferDepthAdornerViewModel _viewModel;

        public WireBufferDepthAdorner(FrameworkElement visual, WireBufferDepthAdornerViewModel viewModel, double initialZoomLevel)
            : base(visual, new InformationAdornerView(), viewModel, initialZoomLevel)
        {
            _viewModel = viewModel;
            PropertyChangedEventManager.AddHandler(_viewModel, OnWireBufferDepthPropertyChanged, string.Empty);
        }

        private void OnWireBufferDepthPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            GeneralUtilities.InvokeOnOwningThread(Dispatcher, (Action)UpdateVisual, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Offsets are relative to the wire's top-left corner and centre the adorner on the
        /// segment's midpoint. For example, a horizontal segment with LeftJoint (50,20), wire Left
        /// 10 and Top 5, segment width 40 and a 20×10 adorner gives left 50-10+20-10=50 and top
        /// 20-5-5=10. With no segment, or any other orientation, the result is (0,0).
        /// </summary>
        protected override Point CalculateAdornerOriginOffset(Rect adornedVisualBounds, double adornerWidth, double adornerHeight)
        {
            double leftOffset = 0;
            double topOffset = 0;
            var wire = _viewModel.Wire;
            var wireBufferLocator = new Editor.Core.WireBufferLocator(wire);
            var correctSegment = wireBufferLocator.CorrectSegment;
            if (correctSegment != null)
            {
                switch (correctSegment.Orientation)
                {
                    case SpatialOrientation.Horizontal:
                        leftOffset = correctSegment.LeftJoint.X - wire.Left + correctSegment.Width / 2 - adornerWidth / 2;
                        topOffset = (correctSegment.LeftJoint.Y - wire.Top) - adornerHeight / 2;
                        break;
                    case SpatialOrientation.Vertical:
                        leftOffset = (correctSegment.TopJoint.X - wire.Left) - adornerWidth / 2;
                        topOffset = correctSegment.TopJoint.Y - wire.Top + correctSegment.Height / 2 - adornerHeight / 2;
                        break;
                }
            }
            return new Point(leftOffset, topOffset);
        }

        /// <summary>
        /// Detaches the view model's component item.
        /// </summary>
        public void DissociateViewModelComponents()
        {
            _viewModel.DissociateAdornerItem();
        }
    }
}
