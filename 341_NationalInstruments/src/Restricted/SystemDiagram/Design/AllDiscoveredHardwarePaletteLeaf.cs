/*
 * Provides a palette leaf for showing all discovered hardware. Its display name embeds a hardware
 * alias, or falls back to a localized short name when there is no alias. The leaf keeps an element
 * count that decides whether a count is shown. The constructor sets that count silently, and later
 * changes go through SetNumberOfElementsToDisplay, which notifies both dependent properties.
 */
using System;

using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents top-level palette element for viewing all
    /// discovered hardware.
    /// </summary>
    internal sealed class AllDiscoveredHardwarePaletteLeaf : PaletteElementLeaf
    {
        public const string AllCategoryIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryAll_40x40.xml";
        public const string AllLeafHelpId = "AllLeaf";
        /// <summary>
        /// Backing count, read by NumberOfElementsToDisplay and, through it, by
        /// DisplayNumberOfElements.
        /// </summary>
        private int _numberOfElementsToDisplay;

        /// <summary>
        /// The base receives a freshly generated GUID string, so two leaves built with the same
        /// alias and target still get distinct identifiers.
        /// </summary>
        public AllDiscoveredHardwarePaletteLeaf(
            string hardwareAlias,
            string target,
            int numberOfElements,
            double weight):
            base(
                FormatDisplayName(hardwareAlias),
                AllCategoryIcon,
                target,
                Guid.NewGuid().ToString(),
                weight)
        {
            ShortName = SystemDesigner.Resources.LocalizedStrings.DiscoveredHardwareAllLeafShortName;
            ElementId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CategoryHelpId(AllLeafHelpId);
            _numberOfElementsToDisplay = numberOfElements;
        }

        public void UpdateDisplayName(string hardwareAlias)
        {
            // Only Display is recomputed here; ShortName keeps the localized value assigned in the
            // constructor.
            Display = FormatDisplayName(hardwareAlias);
        }

        private static string FormatDisplayName(string hardwareAlias)
        {
            // A null or empty alias yields the plain short-name text instead of the format string,
            // so Display then equals ShortName.
            if (String.IsNullOrEmpty(hardwareAlias))
            {
                return SystemDesigner.Resources.LocalizedStrings.DiscoveredHardwareAllLeafShortName;
            }

            return CommonExtensions.FormatWithCurrentCulture(
                SystemDesigner.Resources.LocalizedStrings.DiscoveredHardwareAllLeafDisplayNameFormat,
                hardwareAlias);
        }

        public override int NumberOfElementsToDisplay
        {
            get { return _numberOfElementsToDisplay; }
        }

        /// <summary>
        /// Conditionally re-notifies the NumberOfElementsToDisplay and DisplayNumberOfElements
        /// properties if the new value differs from the old one.
        /// </summary>
        /// <param name="numberOfElementsToDisplay">The new value for NumberOfElementsToDisplay.</param>
        public void SetNumberOfElementsToDisplay(int numberOfElementsToDisplay)
        {
            // Setting an equal value raises nothing; for example, passing 3 when the count is
            // already 3 leaves listeners untouched.
            if (_numberOfElementsToDisplay != numberOfElementsToDisplay)
            {
                _numberOfElementsToDisplay = numberOfElementsToDisplay;
                // The count is notified, and DisplayNumberOfElements too because it is derived
                // from the count.
                Notify("NumberOfElementsToDisplay");
                Notify("DisplayNumberOfElements");
            }
        }

        public override bool DisplayNumberOfElements
        {
            get
            {
                // A count of 5 shows the number, while 0 or any negative count hides it.
                return NumberOfElementsToDisplay > 0;
            }
            set
            {
                // Assigning this property throws, so callers change visibility only by changing
                // the count.
                throw new NotSupportedException();
            }
        }

        public override bool ParticipatesInMultiSelection
        {
            get { return false; }
        }
    }
}
