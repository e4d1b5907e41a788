using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.Design;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
    /// <summary>
    /// mouse processing logic for shift register match cursor
    /// </summary>
    internal class ShiftRegisterMatchTool : DesignerTool
    {
        /// <summary>
        /// Shared, lazily loaded cursors, one per state, resolved for the current DPI through the
        /// {0} slot in the resource name.
        /// </summary>
        static Cursor _matchCursor;
        static Cursor _isMatchCursor;

        /// <summary>
        /// shift register match cursor cursor image for available
        /// </summary>
        public static Cursor MatchCursor => _matchCursor ?? (_matchCursor = ResourceHelpers.LoadDpiCursor(typeof(ShiftRegisterMatchTool), "Resources/Shift Register_{0}.cur"));

        /// <summary>
        /// shift register match cursor cursor image for picked up
        /// </summary>
        public static Cursor IsMatchCursor => _isMatchCursor ?? (_isMatchCursor = ResourceHelpers.LoadDpiCursor(typeof(ShiftRegisterMatchTool), "Resources/Shift Register2_{0}.cur"));

        /// <summary>
        /// Initializes a new instance of the <see cref="ShiftRegisterMatchTool"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ShiftRegisterMatchTool(IDesignerToolViewModel viewModel)
            : base(viewModel)
        {
            // Preview events let the tool see mouse input before elements beneath it can handle
            // it.
            PreviewMouseMove += HandlePreviewMouseMove;
            PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
            Loaded += HandleLoaded;
            Cursor = MatchCursor;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        ShiftRegisterMatchToolViewModel ViewModel => (ShiftRegisterMatchToolViewModel)base.ViewModel;

        /// <summary>
        /// Mouse capture on load keeps all mouse input routed here while the tool is active.
        /// </summary>
        void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            CaptureMouse();
        }

        void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Each mouse position is relative to this tool before the view model decides whether a
            // shift register matches.
            ViewModel.ProcessPreviewMouseMove(new UIPosition(this, e));
        }

        void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ProcessPreviewMouseLeftButtonDown(new UIPosition(this, e));
        }
    }
}
