using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The design time tool for directly interacting with the Layout design surface.
    /// </summary>
    public class PanelLayoutTool : DesignerTool
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PanelLayoutTool"/> class.
        /// </summary>
        /// <param name="viewModel">The associated view model.</param>
        public PanelLayoutTool(PanelLayoutToolViewModel viewModel)
            : base(viewModel)
        {
            _viewModel = viewModel;
            // The adorner is attached on Loaded because the adorner layer is not available before
            // the tool is in the visual tree.
            Loaded += OnLoaded;
            PreviewMouseMove += OnPreviewMouseMove;
        }
        #endregion Constructor

        #region Implementation
        /// <summary>
        /// When this object is loaded, add the selection adorner.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="routedEventArgs">The event args.</param>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
            // Loaded can fire more than once, for example after the tool is re-parented, so the
            // check keeps the adorner from being added twice; with no adorner layer nothing is
            // drawn.
            if (adornerLayer != null && !adornerLayer.Contains(_viewModel.PanelLayoutAdorner))
            {
                adornerLayer.Add(_viewModel.PanelLayoutAdorner);
            }
        }

        /// <summary>
        /// The mouse moved event processor.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event args.</param>
        /// <remarks>
        /// We're doing all of this processing in an override for PreviewMouseMove because the
        /// DragDropManipulations are intercepting MouseMoves and taking over, and we're
        /// not going to get the MouseMove event. We're intercepting this override here so
        /// that PanelLayoutTool can handle the mouse move processing when drag drop manipulations
        /// isn't active.
        /// </remarks>
        protected void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // The position is captured relative to this tool so the designer hit test uses the
            // tool's coordinate space.
            _viewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
        }

        /// <summary>
        /// The associated <see cref="PanelLayoutToolViewModel"/> object.
        /// </summary>
        private readonly PanelLayoutToolViewModel _viewModel;
        #endregion Implementation
    }
}
