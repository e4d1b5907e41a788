/*
 * Top-level palette category for discovered hardware, with a badge count that its owner sets from
 * outside. The category is always collapsible, stays visible when empty and is kept out of
 * favorites. Its foreground icon depends on the new-palette feature toggle, and that toggle also
 * removes the background image. Collapsible and DisplayNumberOfElements are fixed or derived, so
 * their setters throw.
 */
using System;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents the DiscoveredHardware top level palette category in the System Diagram palette.
    /// </summary>
    internal sealed class RootDiscoveredHardwarePaletteCategory : PaletteElementCategory
    {
        /// <summary>
        /// Starts with a count of zero, so no badge shows until a positive count is set.
        /// </summary>
        public RootDiscoveredHardwarePaletteCategory() : this(0)
        {
        }

        public RootDiscoveredHardwarePaletteCategory(int numberOfElements)
                : base(Restricted.SystemDesigner.Resources.LocalizedStrings.DiscoveredHardwareDisplayName, GetForegroundImage(), RootCategoryId, 0.1)
        {
            BackgroundImagePath = GetBackgroundImage();
            ElementId = ContextHelpHelper.CategoryHelpId(RootCategoryHelpId);
            ShowWhenEmpty = true;
            AddToFavorites = false;
            _numberOfElementsToDisplay = numberOfElements;           
        }

        private static string GetForegroundImage()
        {
            // GetBackgroundImage reads the same toggle, so the foreground and background images
            // always follow the same palette mode.
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                return RootCategoryTopShelfIcon;
            }
            return RootCategoryIcon;
        }

        private static string GetBackgroundImage()
        {
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                return null;
            }
            return DiscoveredHardwarePaletteCategory.CategoryBackgroundImagePath;
        }

        public override bool Collapsible
        {
            get
            {
                return true;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override int NumberOfElementsToDisplay => _numberOfElementsToDisplay;

        /// <summary>
        /// Raises notifications only when the count actually changes. Notifications are for
        /// NumberOfElementsToDisplay and DisplayNumberOfElements because badge visibility is derived from the count.
        /// </summary>
        public void SetNumberOfElementsToDisplay(int numberOfElementsToDisplay)
        {
            // For example, setting 3 when the count is already 3 raises nothing. Going from 0 to 3
            // raises both notifications, and the badge appears.
            if (_numberOfElementsToDisplay != numberOfElementsToDisplay)
            {
                _numberOfElementsToDisplay = numberOfElementsToDisplay;
                Notify(nameof(NumberOfElementsToDisplay));
                Notify(nameof(DisplayNumberOfElements));
            }
        }

        public override bool DisplayNumberOfElements
        {
            get
            {
                // A count of zero or less hides the badge.
                return NumberOfElementsToDisplay > 0;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public const string RootCategoryIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryDiscoveredHardware_40x40.xml";
        public const string RootCategoryTopShelfIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/UnplacedHardware_26x20.xml";
        public const string RootCategoryId = "SD_DISCOVERED_HARDWARE";
        public const string RootCategoryHelpId = "DiscoveredHardware";

        private int _numberOfElementsToDisplay;  // Badge counter on category
    }
}
