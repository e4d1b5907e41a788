using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Represents a factory for generating the switch differences control for the Filtering DropDown.
    /// </summary>
    public class SwitchDifferencesDisplayControlFactory : VisualFactory
    {
        // reference to compare document object, used in our case to fetch the display options
        private readonly CompareDocument _compareDocument;

        /// <summary>
        /// Constructor
        /// </summary>
        public SwitchDifferencesDisplayControlFactory(CompareDocument compareDocument)
        {
            _compareDocument = compareDocument;
            // Shows a tooltip, but unlike the navigation factories it does not take the title from
            // a command.
            this.ShowToolTip = true;
        }

        /// <summary>
        /// Create Visual
        /// </summary>
        /// <returns></returns>
        protected override PlatformVisual CreateVisual()
        {
            // Adds one pixel of padding on every side around the display options.
            return new DecorationOptionsControl(_compareDocument) { Padding = new Thickness(1, 1, 1, 1) };
        }
    }
}
