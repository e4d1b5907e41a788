/*
 * Code-behind for a ribbon group that edits text in a popup. Clicking opens the popup with the
 * whole text selected and focused. Losing focus closes the popup, as does Escape, or Enter when
 * the box does not accept returns.
 */
using System.Windows.Input;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for StringControlConfigureRibbonGroup.xaml
    /// </summary>
    public partial class StringControlConfigureRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Creates a new instance of the StringControlConfigureRibbonGroup class.
        /// </summary>
        public StringControlConfigureRibbonGroup()
        {
            // Creates the _popup and _popupTextBox fields named in the XAML; the handlers below
            // depend on them.
            InitializeComponent();
        }
        
        private void OnTextBlockMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _popup.IsOpen = true;
            // Selecting the entire text means the first keystroke replaces the old value, e.g.
            // "abc" gets start 0 and length 3.
            _popupTextBox.SelectionStart = 0;
            _popupTextBox.SelectionLength = _popupTextBox.Text.Length;
            _popupTextBox.Focus();
        }

        private void OnTextBoxLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            _popup.IsOpen = false;
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // With AcceptsReturn true, Enter inserts a newline, so the popup stays open and only
            // Escape or focus loss closes it.
            if (e.Key == Key.Enter && !_popupTextBox.AcceptsReturn)
            {
                _popup.IsOpen = false;
            }
            else if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
            }
        }
    }
}
