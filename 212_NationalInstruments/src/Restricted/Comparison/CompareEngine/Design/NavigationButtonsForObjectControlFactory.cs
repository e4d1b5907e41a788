using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Represents a factory for generating object-wise navigation buttons for differences in the Filtering DropDown.
    /// </summary>
    public class NavigationButtonsForObjectControlFactory : VisualFactory
    {
        // reference to compare document object, used in our case to retrieve navigation options
        private readonly CompareDocument _ownerCompareDocument;

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationButtonsForObjectControlFactory(CompareDocument compareDocument)
        {
            _ownerCompareDocument = compareDocument;
            this.ShowToolTip = true;
            // The tooltip title comes from the command, the same as for the group navigation
            // buttons.
            this.InitializeToolTipTitleFromCommand = true;
        }

        /// <summary>
        /// Create Visual
        /// </summary>
        /// <returns></returns>
        protected override PlatformVisual CreateVisual()
        {
            // The 5 px right margin and height of 22 mirror the group buttons' 5 px left margin.
            return new NavigationButtonsForObjectControl(_ownerCompareDocument) { Margin = new Thickness(0, 0, 5, 0), Height = 22};
        }
    }
}
