using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Shell;
using System.Windows;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Represents a factory for hosting a filter toggle button displayed in the Filtering DropDown.
    /// </summary>
    public class FilterToggleButtonFactory : VisualFactory
    {
        // reference to compare document object, used in our case to fetch the filtering options
        private readonly CompareDocument _ownerCompareDocument;

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterToggleButtonFactory(CompareDocument compareDocument)
        {
            _ownerCompareDocument = compareDocument;
            this.ShowToolTip = true;
        }

        /// <summary>
        /// Creates the visual.
        /// </summary>
        /// <returns></returns>
        protected override PlatformVisual CreateVisual()
        {
            // The content is fetched through this lambda instead of being stored at creation; a
            // null filter view model yields NullVisual in place of content.
            var toggleButton = new ContentDropDownButton(() =>
            {
                return _ownerCompareDocument.UserSettings.DocumentFilterViewModel?.View ?? PlatformVisual.NullVisual;
            });

            OverlayHelp.SetTitle(toggleButton, LocalizedStrings.FilterTip_Message);
            // This id is the key the button's overlay help is found by, so it has to stay stable.
            OverlayHelp.SetId(toggleButton, "NI:OverlayHelp:Compare:FilterButton");
            OverlayHelp.SetRelativePosition(toggleButton, OverlayHelpRelativePosition.Bottom);

            return toggleButton;
        }
    }
}
