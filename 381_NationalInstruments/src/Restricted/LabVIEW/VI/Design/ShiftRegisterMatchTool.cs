/*
 * Implements a designer tool for matching a shift register from one loop to another. When the tool
 * loads, it captures the mouse and passes each preview mouse move and left-button press to a
 * ShiftRegisterMatchToolViewModel, wrapped as a UIPosition relative to the tool. The match and
 * hover cursors load lazily into static fields shared by all instances, and the tool starts out
 * showing the match cursor. Any other view model type breaks the cast in the private ViewModel
 * property.
 */
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
    /// <summary>
    /// Provides a designer tool for matching shift register from one loop to another.
    /// </summary>
    internal class ShiftRegisterMatchTool : DesignerTool
    {
        /// <summary>
        /// Stays null until MatchCursor is first read, then caches that cursor for every instance.
        /// </summary>
        static private Cursor _matchCursor;
        static private Cursor _isMatchCursor;

        /// <summary>
        /// Cursor to be used while looking for shift register matches.
        /// </summary>
        static public Cursor MatchCursor
        {
            get
            {
                // The resource is loaded only on a cache miss; the next line stores the cursor so
                // later reads skip the load.
                var cursor = _matchCursor ?? ResourceHelpers.LoadDpiCursor(typeof(ShiftRegisterMatchTool), "Resources/Shift Register_{0}.cur");
                _matchCursor = cursor;
                return cursor;
            }
        }

        /// <summary>
        /// Cursor to be used when hovering over a shift register loop match.
        /// </summary>
        static public Cursor IsMatchCursor
        {
            get
            {
                var cursor = _isMatchCursor ?? ResourceHelpers.LoadDpiCursor(typeof(ShiftRegisterMatchTool), "Resources/Shift Register2_{0}.cur");
                _isMatchCursor = cursor;
                return cursor;
            }
        }

        public ShiftRegisterMatchTool(IDesignerToolViewModel viewModel)
            : base(viewModel)
        {
            // Tunneling preview events let the tool see input before the elements under the
            // pointer handle it.
            PreviewMouseMove += HandlePreviewMouseMove;
            PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
            Loaded += HandleLoaded;
            Cursor = MatchCursor;
        }

        private ShiftRegisterMatchToolViewModel ViewModel
        {
            // This cast throws when the constructor was given a view model of a different type.
            get { return (ShiftRegisterMatchToolViewModel)base.ViewModel; }
        }
        private void HandleLoaded(object sender, System.Windows.RoutedEventArgs routedEventArgs)
        {
            // Mouse capture keeps the moves and clicks routed here wherever the pointer goes.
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
