using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Represents a factory for generating group navigation buttons for the diff and restored groups in the Filtering DropDown.
    /// </summary>
    public class NavigationButtonsForGroupControlFactory : VisualFactory
    {
        // reference to compare document object, used in our case to retrieve navigation options
        private readonly CompareDocument _ownerCompareDocument;

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationButtonsForGroupControlFactory(CompareDocument compareDocument)
        {
            _ownerCompareDocument = compareDocument;
            this.ShowToolTip = true;
            // The tooltip title comes from the command because no title is set here.
            this.InitializeToolTipTitleFromCommand = true;
        }
        /// <summary>
        /// Create Visual
        /// </summary>
        /// <returns></returns>
        protected override PlatformVisual CreateVisual()
        {
            // Uses a 5 px left margin and a fixed height of 22, mirroring the object navigation
            // buttons, which use a 5 px right margin.
            return new NavigationButtonsForGroupControl(_ownerCompareDocument) { Margin = new Thickness(5, 0, 0, 0), Height = 22 };
        }
    }
}
