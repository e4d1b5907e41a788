using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// Represents a control for the <see cref="DebugInfoViewModel"/>.
    /// </summary>
    internal class DebugInfoControl : Control
    {
        private readonly DebugInfoViewModel _viewModel;

        /// <summary>
        /// Creates the control and binds it to the given view model.
        /// </summary>
        /// <param name="viewModel">The view model which provides the value shown in the content.</param>
        public DebugInfoControl(DebugInfoViewModel viewModel)
        {
            _viewModel = viewModel;
            // Template bindings resolve against the view model through DataContext.
            DataContext = _viewModel;
            // Makes WPF look up the theme style keyed by DebugInfoControl instead of the style for
            // Control.
            DefaultStyleKey = typeof(DebugInfoControl);
        }

        /// <summary>
        /// Gets the view model for this control.
        /// </summary>
        public DebugInfoViewModel ViewModel => _viewModel;
    }
}
