using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.Design;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
    /// <summary>
    /// mouse processing logic for lock tunnel cursor
    /// </summary>
    internal class LinkedTunnelMatchTool : DesignerTool
    {
        /// <summary>
        /// Cursors load lazily on first use and are shared by all instances; the {0} in the
        /// resource name is filled per DPI by LoadDpiCursor.
        /// </summary>
        static Cursor _matchCursor;
        static Cursor _isMatchCursor;

        /// <summary>
        /// linktunnel cursor image for available
        /// </summary>
        public static Cursor MatchCursor => _matchCursor ?? (_matchCursor = ResourceHelpers.LoadDpiCursor(typeof(LinkedTunnelMatchTool), "Resources/Link Tunnel_{0}.cur"));

        /// <summary>
        /// linktunnel cursor image for picked up
        /// </summary>
        public static Cursor IsMatchCursor => _isMatchCursor ?? (_isMatchCursor = ResourceHelpers.LoadDpiCursor(typeof(LinkedTunnelMatchTool), "Resources/Link Tunnel2_{0}.cur"));

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkedTunnelMatchTool"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public LinkedTunnelMatchTool(IDesignerToolViewModel viewModel)
            : base(viewModel)
        {
            // Handlers are attached to the preview events so the tool sees input before child
            // elements handle it.
            PreviewMouseMove += HandlePreviewMouseMove;
            PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
            Loaded += HandleLoaded;
            Cursor = MatchCursor;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        LinkedTunnelMatchToolViewModel ViewModel => (LinkedTunnelMatchToolViewModel)base.ViewModel;

        /// <summary>
        /// Captures the mouse once loaded so moves and clicks keep reaching this tool even outside
        /// its bounds until capture is released.
        /// </summary>
        void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            CaptureMouse();
        }

        void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Positions are taken relative to this tool and handed to the view model, which holds
            // the matching logic.
            ViewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
        }

        void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ProcessPreviewMouseLeftButtonDown(new UIPosition(this, e));
        }
    }
}
