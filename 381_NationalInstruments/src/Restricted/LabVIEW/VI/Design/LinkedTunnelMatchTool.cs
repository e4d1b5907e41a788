/*
 * Provides a designer tool that, once it has loaded, captures the mouse. It then forwards each
 * preview mouse move and left-button press, as a UIPosition relative to itself, to its view model,
 * which does the matching. Two cursors are loaded only on first use and kept in static fields, so
 * all instances share them. The tool starts with the match cursor. The view model given to the
 * constructor must be a LinkedTunnelMatchToolViewModel, since the private ViewModel property casts
 * to that type.
 */
using System.Windows.Input;
using NationalInstruments.VI.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
    /// <summary>
    /// Provides a designer tool for matching tunnels based on their LinkIDs.
    /// </summary>
    internal class LinkedTunnelMatchTool : DesignerTool
    {
        /// <summary>
        /// Stays null until MatchCursor is first read; after that it holds the one cursor shared by
        /// every instance.
        /// </summary>
        static private Cursor _matchCursor;
        static private Cursor _isMatchCursor;

        /// <summary>
        /// Cursor to be used while looking for tunnel matches.
        /// </summary>
        static public Cursor MatchCursor
        {
            get
            {
                // The resource is loaded only while nothing is cached; the next line stores the
                // result so later reads reuse it.
                var cursor = _matchCursor ?? ResourceHelpers.LoadDpiCursor(typeof(LinkedTunnelMatchTool), "Resources/Link Tunnel_{0}.cur");
                _matchCursor = cursor;
                return cursor; 
            }
        }

        /// <summary>
        /// Cursor to be used when hovering over a direct tunnel match.
        /// </summary>
        static public Cursor IsMatchCursor
        {
            get 
            { 
                var cursor = _isMatchCursor ?? ResourceHelpers.LoadDpiCursor(typeof(LinkedTunnelMatchTool), "Resources/Link Tunnel2_{0}.cur");
                _isMatchCursor = cursor;
                return cursor; 
            }
        }

        public LinkedTunnelMatchTool(IDesignerToolViewModel viewModel)
            : base(viewModel)
        {
            // Preview (tunneling) events reach the tool before child elements can handle the mouse
            // input.
            PreviewMouseMove += HandlePreviewMouseMove;
            PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown; 
            Loaded += HandleLoaded;
            Cursor = MatchCursor;
        }

        private LinkedTunnelMatchToolViewModel ViewModel
        {
            // The cast throws if the tool was built with any other view model type.
            get { return (LinkedTunnelMatchToolViewModel)base.ViewModel;}
        }
        private void HandleLoaded(object sender, System.Windows.RoutedEventArgs routedEventArgs)
        {
            // Capturing the mouse sends all mouse input to this tool, even when the pointer is
            // outside it, so the view model sees every move and click.
            CaptureMouse();
        }

        private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            ViewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
        }

        private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ProcessPreviewMouseLeftButtonDown(new UIPosition(this, e));
        }
    }
}
