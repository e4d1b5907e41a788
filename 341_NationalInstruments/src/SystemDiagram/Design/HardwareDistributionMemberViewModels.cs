/*
 * Three view models adapt different distribution member kinds for display, each casting the shared
 * Element to its own member type. Each supplies a display name, second-column text and icons. The
 * non-project and category models compute these on every access from the member. The system-model
 * one resolves catalog metadata once in its constructor and stores the results in get-only
 * properties.
 */
using System;
using System.Globalization;
using System.Windows.Media;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class NonProjectDistributionMemberViewModel : HardwareDistributionMemberViewModel
    {
        public NonProjectDistributionMemberViewModel(Element element)
            : base(element)
        {
        }

        public NonProjectDistributionMember Member => (NonProjectDistributionMember)Element;

        public override string DisplayName => Member.ItemName;

        /// <summary>
        /// The result is null when no large image exists for the member's item type.
        /// </summary>
        public override Uri? LargeIconUri => SystemDiagramDistributionImages.GetLargeImageForItemType(Member.ItemType)?.Uri;

        /// <inheritdoc/>
        public override ImageSource? SmallIconSource
        {
            get
            {
                // The lookup yields a nullable value, so a missing image for the item type becomes
                // a null icon rather than an exception.
                var image = SystemDiagramDistributionImages.GetSmallImageForItemType(Member.ItemType)?.Value;
                if (!image.HasValue)
                {
                    return null;
                }

                return (ImageSource)image.Value;
            }
        }

        /// <inheritdoc /> 
        public override string SecondColumnText => NonProjectHardwareItemInfo.GetDisplayName(Member.ItemType);
    }

    internal class HardwareCategoryDistributionMemberViewModel : HardwareDistributionMemberViewModel
    {
        public HardwareCategoryDistributionMemberViewModel(Element element)
            : base(element)
        {
        }

        private HardwareCategoryDistributionMember CategoryMember => (HardwareCategoryDistributionMember)Element;

        public override string DisplayName => CategoryMember.DisplayName;

        /// <summary>
        /// A category counts as the system-designer one only when its Weight is exactly 0.1; any
        /// other weight gets the LaunchMax icons, both here and in SmallIconSource.
        /// </summary>
        public override Uri LargeIconUri
        {
            get
            {
                if (!IsSystemDesignerCategory)
                {
                    return SystemDiagramCommandImages.LaunchMaxVector.Uri;
                }

                return ResourceHelpers.MakeResourceUri(this, "SystemDiagram/Design/Images/Document/SystemDesigner.xml");
            }
        }

        public override ImageSource SmallIconSource => IsSystemDesignerCategory ? SystemDiagramCommandImages.ShowInSystemDiagramSmall.Value : SystemDiagramCommandImages.LaunchMaxSmall.Value;

        /// <inheritdoc /> 
        public override string SecondColumnText => string.Empty;

        private bool IsSystemDesignerCategory => CategoryMember.Weight == 0.1;
    }

    internal class SystemModelDistributionMemberViewModel : HardwareDistributionMemberViewModel
    {
        public SystemModelDistributionMemberViewModel(Element element)
            : base(element)
        {
            // The catalog comes from the composition host and is used only in this constructor to
            // look up display metadata for the member's catalog item name.
            var catalog = Host.GetSharedExportedValue<ICatalog>();

            var catalogItemName = Member.CatalogItemName;
            var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(
                catalog.GetMetadata(catalogItemName),
                catalogItemName);
            // A model name stored on the member wins; when that value is null, the palette display
            // name is used instead.
            ModelName = Member.GetValueOrDefault(SystemModel.Symbols.ModelName) ?? paletteDisplayInfo.DisplayName;
            // The palette icon is the fallback when no small icon path is given, so the small and
            // large icons can point at the same file.
            var smallIconPath = !string.IsNullOrEmpty(paletteDisplayInfo.SmallIconPath)
                ? paletteDisplayInfo.SmallIconPath
                : paletteDisplayInfo.PaletteIconPath;
            SmallIconSource = NineGridParsing.LoadToImage(new Uri(smallIconPath));
            LargeIconUri = new Uri(paletteDisplayInfo.PaletteIconPath);

            var slotNumber = Member.GetValueOrDefault(SystemModel.Symbols.SlotNumber);
            // A slot of 0 hides the prefix, while its text is still set to "0". For slot 3, the
            // prefix is shown with text "3", formatted for the current culture.
            ShowNumericPrefix = slotNumber != 0;
            NumericPrefixText = slotNumber.ToString(CultureInfo.CurrentCulture);
        }

        public string ModelName { get; }

        public SystemModelDistributionMember Member => (SystemModelDistributionMember)Element;

        /// <inheritdoc/>
        public override string DisplayName => SystemDiagramViewModelUtilities.GetDisplayNameOrDefault(Member.HardwareAlias, Member.AliasName);

        /// <inheritdoc /> 
        public override string SecondColumnText => ModelName;

        /// <inheritdoc />
        public override Uri? LargeIconUri { get; }

        /// <inheritdoc />
        public override ImageSource SmallIconSource { get; }

        /// <inheritdoc />
        public override bool ShowNumericPrefix { get; }

        /// <inheritdoc />
        public override string NumericPrefixText { get; }
    }
}
