using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Adorner for floating point wires and front panel controls, which shows the selected
    /// fixed point type and deviation.
    /// </summary>
    public class FloatToFixedTypeAdorner : ContentAdorner
    {
        #region Member Fields
        private readonly Terminal _terminal;
        private readonly bool _isConfigurable;
        private readonly FloatToFixedTypeAdornerViewModel _viewModel;

        //used for configurable case
        private readonly StackPanel _stackPanel;
        private readonly ShellHyperlinkButton _hyperlinkButton;

        //used for nonconfigurable case
        private readonly TextBlock _textBlock;
        
        //used for configurable case
        private readonly TextBlock _deviationString;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adornedElement">The terminal to which to attach the adorner.</param>
        /// <param name="terminal">terminal into which adornment is being added</param>
        /// <param name="isConfigurable">whether or not the adornment has a hyperlink button</param>
        /// <param name="handler">if configurable, what handler to fire off when clicked</param>
        public FloatToFixedTypeAdorner(PlatformVisual adornedElement, Terminal terminal, bool isConfigurable, ShowHistogramHandler handler) :
            base(adornedElement)
        {
            _terminal = terminal;
            // All controls below bind to this view model as their source, so their text and
            // brushes follow its properties.
            _viewModel = new FloatToFixedTypeAdornerViewModel(_terminal);
            _isConfigurable = isConfigurable;

            var dataTypeBrushBinding = new Binding (nameof (FloatToFixedTypeAdornerViewModel.DataTypeBrush))
                {Source = _viewModel};
            var TerminalDeviationBrushBinding = new Binding (nameof (FloatToFixedTypeAdornerViewModel.TerminalDeviationBrush))
                {Source = _viewModel};
            var TerminalTypeAsStringBinding = new Binding(nameof(FloatToFixedTypeAdornerViewModel.TerminalTypeAsString))
                {Source = _viewModel};
            var TerminalDeviationAsString = new Binding(nameof(FloatToFixedTypeAdornerViewModel.TerminalDeviationAsString))
                {Source = _viewModel};

            // The configurable form shows the type as a link that opens the histogram, plus a
            // deviation text. The other form shows only the type.
            if (IsConfigurable)
            {
                _stackPanel = new StackPanel();
                _stackPanel.Orientation = Orientation.Horizontal;

                _hyperlinkButton = new ShellHyperlinkButton();
                _hyperlinkButton.SetBinding(ShellHyperlinkButton.ForegroundProperty, dataTypeBrushBinding);
                _hyperlinkButton.SetBinding(ShellHyperlinkButton.ContentProperty, TerminalTypeAsStringBinding);
                // The handler is captured here and called with this adorner's terminal on every
                // click.
                _hyperlinkButton.Click += delegate {handler(_terminal);};

                _deviationString = new TextBlock();
                _deviationString.SetBinding(TextBlock.ForegroundProperty, TerminalDeviationBrushBinding);
                _deviationString.SetBinding(TextBlock.TextProperty, TerminalDeviationAsString);
                // The deviation text takes the link's font size so both parts of the row match.
                _deviationString.FontSize = _hyperlinkButton.FontSize;

                // Every part starts hidden; nothing shows until ShowTypes is called with true.
                _hyperlinkButton.Visibility = Visibility.Collapsed;
                _deviationString.Visibility = Visibility.Collapsed;
                
                _stackPanel.Children.Add(_hyperlinkButton);
                _stackPanel.Children.Add(_deviationString);
                Child = _stackPanel;
            }
            else
            {
                _textBlock = new TextBlock();
                _textBlock.SetBinding(TextBlock.ForegroundProperty, dataTypeBrushBinding);
                _textBlock.SetBinding(TextBlock.TextProperty, TerminalTypeAsStringBinding);
                _textBlock.Visibility = Visibility.Collapsed;
                Child = _textBlock;
                
            }

            Margin = new Thickness(2, 2, 2, 2);
        }

        /// <summary>
        /// Either shows or hides the data type/deviation for the adorner
        /// </summary>
        public void ShowTypes(bool showType)
        {
            // An unconnected terminal stays hidden even when types are requested.
            var visibility = showType && _terminal.Connected ? Visibility.Visible : Visibility.Collapsed;

            if (IsConfigurable)
            {
                _hyperlinkButton.Visibility = visibility;
                _deviationString.Visibility = visibility;
                // Deviation text and color are refreshed each time the adorner is shown or hidden,
                // so they reflect the current data.
                _viewModel.UpdateDeviationString();
                _viewModel.UpdateDeviationColor();
            }
            else
            {
                _textBlock.Visibility = visibility;
            }
        }

        /// <summary>
        /// Returns a factory that positions the adorner, since as adorners are more usually used
        /// for diagram annotations as opposed to floats attached to other objects/annotations.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The position is taken again from the terminal hotspot on each layout pass, so the
            // adorner follows the terminal when it moves.
            Position = new SMPoint(_terminal.Hotspot.X, _terminal.Hotspot.Y);
            return GetDesiredTransformFormBase(transform);
        }

        internal FloatToFixedTypeAdornerViewModel ViewModel => _viewModel;

        public bool IsConfigurable => _isConfigurable;
    }
}
