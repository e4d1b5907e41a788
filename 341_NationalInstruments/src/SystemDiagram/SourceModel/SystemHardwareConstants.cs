using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Contains string constants relevant to the System Hardware text rendering in a document model.
    /// </summary>
    public static class SystemHardwareConstants
    {
        /// <summary>
        /// The notification which indicates that a document content has changed its location within its parent
        /// </summary>
        public const string DocumentContentMoved = "DocumentContentMoved";

        /// <summary>
        /// The label which is set on the View Element to determine whether the Text of an ISystemDocumentContent should be made visible in the IconView
        /// </summary>
        public const string ShowIconViewLabel = "DocumentModel.ShowIconViewLabel";

        /// <summary>
        /// The label which is set on the View Element to determine whether the Sub-Text of an ISystemDocumentContent should be made visible in the IconView
        /// </summary>
        public const string ShowIconViewSubLabel = "DocumentModel.ShowIconViewSubLabel";

        /// <summary>
        /// The label which is set on the View Element to determine whether the Image of an ISystemDocumentContent should overridden
        /// </summary>
        public const string FixedImagePadding = "DocumentModel.FixedImagePadding";

        /// <summary>
        /// The label which is set on the View Element to determine the path of custom image
        /// </summary>
        public const string CustomImagePath = "DocumentModel.CustomIconPath";

        /// <summary>
        /// The label which is set on the view element to determine whether or not the shape should show a drop shadow.
        /// Only shows the drop shadow in the pick map.
        /// </summary>
        public const string ShowDropShadow = "ShowDropShadow";

        /// <summary>
        /// Defines a Property on the ISystemDocumentContent of a particular Type, of which the value will be displayed as Text in the Document View.
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// Defines a Property on the ISystemDocumentContent of a particular Type, of which the value will be displayed as SubText in the Document View.
        /// </summary>
        public const string Subtitle = "Subtitle";

        /// <summary>
        /// Defines a Property on the ISystemDocumentContent of a particular Type, of which the value will be displayed as SubText in the Document View.
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// Defines a VisualStyle on the ISystemDocumentContent of a particular Type, of which the value will be displayed as Text in the Document View.
        /// </summary>
        public const string Font = "Font";

        /// <summary>
        /// Defines a Property on the ISystemDocumentContent of a particular Type, of which the value will be displayed as an Image in the Document View.
        /// </summary>
        public const string ImagePath = "ImagePath";

        /// <summary>
        /// Hardware group when <see cref="SystemHardwareGroup.DefaultGroup"/> is false by default.
        /// </summary>
        internal const string HardwareGroupDefault = "Default";

        /// <summary>
        /// Hardware group for cable connector modules.
        /// </summary>
        internal const string HardwareGroupPorts = "Ports";

        /// <summary>
        /// Software group
        /// </summary>
        internal const string HardwareGroupSoftware = "Software";

        /// <summary>
        /// Hardware group
        /// </summary>
        internal const string HardwareGroupHardware = "Hardware";

        /// <summary>
        /// Clocks group
        /// </summary>
        internal const string HardwareGroupClocks = "Clocks";

        /// <summary>
        ///  I/O Group
        /// </summary>
        internal const string HardwareGroupIO = "I/O";

        /// <summary>
        /// Shared by the row and row-port facades; the port variant keeps the height but uses a
        /// width of 24.
        /// </summary>
        private const int RowViewFacadeWidth = 315, RowViewFacadeHeight = 24;

        /// <summary>
        /// Returns the ISystemDiagramFacade corresponding to the facadeName.
        /// </summary>
        public static SystemDiagramFacade GetViewFacadeFromName(string facadeName)
        {
            // An unknown name throws KeyNotFoundException from the dictionary lookup.
            return _facades[facadeName];
        }

        /// <summary>
        /// Name of the facade that is used for RowView.
        /// </summary>
        public static readonly string RowViewFacadeName = "RowView";
        
        /// <summary>
        /// Represents the default RowView where we show an icon, aliasLabel, sublabel and collapse expander on the right side.
        /// </summary>
        public static readonly SystemDiagramFacade RowViewFacade = new SystemDiagramFacade(RowViewFacadeName, new SMSize(RowViewFacadeWidth, RowViewFacadeHeight));

        /// <summary>
        /// Name of the facade that is used for the IO Port RowView.
        /// </summary>
        public static readonly string RowPortViewFacadeName = "RowPortView";

        /// <summary>
        /// Represents the Row View with a facade size that allows the port module to be interacted with as a connector port
        /// </summary>
        public static readonly SystemDiagramFacade RowPortViewFacade = new SystemDiagramFacade(RowPortViewFacadeName, new SMSize(24, RowViewFacadeHeight));

        /// <summary>
        /// Width of the facade that is used for PartsView.
        /// </summary>
        public static readonly int PartsViewFacadeWidth = 315;

        /// <summary>
        /// Height of the facade that is used for PartsView.
        /// </summary>
        public static readonly int PartsViewFacadeHeight = 42;

        /// <summary>
        /// Name of the facade that is used for PartsView.
        /// </summary>
        public static readonly string PartsViewFacadeName = "PartsView";

        /// <summary>
        /// Represents the default PartsView where we show an icon and alias label.
        /// </summary>
        public static readonly SystemDiagramFacade PartsViewFacade = new SystemDiagramFacade(
            PartsViewFacadeName,
            new SMSize(width: PartsViewFacadeWidth, height: PartsViewFacadeHeight));

        /// <summary>
        /// Name of the facade that is used for leaf nodes in PartsView.
        /// </summary>
        public static readonly string PartsViewLeafFacadeName = "PartsViewLeaf";

        /// <summary>
        /// Represents the default PartsView facade for leaf nodes where we show an icon and name label.
        /// </summary>
        public static readonly SystemDiagramFacade PartsViewLeafFacade =
            new SystemDiagramFacade(
                PartsViewLeafFacadeName,
                new SMSize(PartsViewFacadeWidth, PartsViewFacadeHeight));

        /// <summary>
        /// Width of the facade that is used for IconView.
        /// </summary>
        public static readonly int IconViewFacadeWidth = 200;

        /// <summary>
        /// Height of the facade that is used for IconView.
        /// </summary>
        public static readonly int IconViewFacadeHeight = 227;

        /// <summary>
        /// Name of the facade that is used for IconView.
        /// </summary>
        public static readonly string IconViewFacadeName = "IconView";

        /// <summary>
        /// Represents the IconView where we show an icon, aliased label and attributes list.
        /// </summary>
        public static readonly SystemDiagramFacade IconViewFacade = new SystemDiagramFacade(
            IconViewFacadeName, 
            new SMSize(width: IconViewFacadeWidth, height: IconViewFacadeHeight));

        /// <summary>
        /// Declared after the facade fields because static fields initialize in textual order;
        /// moved earlier, it would store null facades.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, SystemDiagramFacade> _facades = new Dictionary<string, SystemDiagramFacade>
        {
                { RowViewFacadeName, RowViewFacade },
                { RowPortViewFacadeName, RowPortViewFacade },
                { IconViewFacadeName, IconViewFacade },
                { PartsViewFacadeName, PartsViewFacade },
                { PartsViewLeafFacadeName, PartsViewLeafFacade },
        };

        /// <summary>
        /// Label used for default system hardware group
        /// </summary>
        public static readonly SystemHardwareGroup DefaultSystemHardwareGroup =
            new SystemHardwareGroup(HardwareGroupDefault, LocalizedStrings.SystemHardwareGroup_Default);

        /// <summary>
        /// Label used for default system hardware group
        /// </summary>
        public static readonly SystemHardwareGroup CableConnectorHardwareGroup =
            new SystemHardwareGroup(
                HardwareGroupPorts,
                LocalizedStrings.SystemHardwareGroup_Ports,
                0.03);

        /// <summary>
        /// System Hardware group
        /// </summary>
        public static readonly SystemHardwareGroup HardwareSystemHardwareGroup =
            new SystemHardwareGroup(
                HardwareGroupHardware,
                LocalizedStrings.SystemHardwareGroup_Hardware,
                0.04,
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/HardwarePaletteCategory_40x40.xml");

        /// <summary>
        /// System Software group
        /// </summary>
        public static readonly SystemHardwareGroup SoftwareSystemHardwareGroup =
            new SystemHardwareGroup(
                HardwareGroupSoftware,
                LocalizedStrings.SystemHardwareGroup_Software,
                0.05,
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/SoftwarePaletteCategory_40x40.xml");

        /// <summary>
        /// Clocks group
        /// </summary>
        public static readonly SystemHardwareGroup ClockSystemHardwareGroup =
            new SystemHardwareGroup(
                HardwareGroupClocks,
                LocalizedStrings.SystemHardwareGroup_Clocks,
                0.3,
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ClocksPaletteCategory_40x40.xml",
                HardwareSystemHardwareGroup);

        /// <summary>
        /// I/O hardware group
        /// </summary>
        public static readonly SystemHardwareGroup IoSystemHardwareGroup =
            new SystemHardwareGroup(
                HardwareGroupIO,
                LocalizedStrings.SystemHardwareGroup_IO,
                0.35,
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/IOPaletteCategory_40x40.xml",
                HardwareSystemHardwareGroup);

        /// <summary>
        /// Image for palette category image
        /// </summary>
        public const string ProjectItemsPaletteImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsPaletteCategory_40x40.xml";

        /// <summary>
        /// Palette root background image
        /// </summary>
        public const string ProjectItemsPaletteRootBackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsPaletteRootCategoryBackground_40x40.xml";
        
        /// <summary>
        /// Width expanded accessory labels.
        /// </summary>
        public const float AccessoryLabelWidth = 140;

        /// <summary>
        /// Width of an accessory slot in a parts view.
        /// </summary>
        public const float AccessorySlotDefaultWidth = 170;

        /// <summary>
        /// Width of a module row in parts view.
        /// </summary>
        public const float DefaultPartsViewWidth = 315.0f;

        /// <summary>
        /// Minimum height of a module row in row view.
        /// </summary>
        public const float MinimumRowViewHeight = 24f;

        /// <summary>
        /// Minimum width of a leaf parts module, not counting the expander and icon margins
        /// </summary>
        public const float MinimumPartsLeafWidth = 60f;

        /// <summary>
        /// Minimum width of a root parts module, not counting the expander and icon margins
        /// </summary>
        public const float MinimumPartsRootWidth = 230f;

        /// <summary>
        /// Minimum width/height of any layout regardless of whatever else is calculated
        /// </summary>
        public const float MinimumPartsViewWidthHeight = 10f;

        /// <summary>
        /// Minimum width/height of any layout regardless of whatever else is calculated
        /// </summary>
        public const float MinimumIconViewWidthHeight = 64;

        /// <summary>
        /// Root level border spacing for tree/stacked view
        /// </summary>
        public const float RootLevelBorderSpacing = 2f;

        /// <summary>
        /// Root level top spacing for tree/stacked view
        /// </summary>
        public const float RootLevelTopSpacing = 12f;

        /// <summary>
        /// Root level bottom spacing for tree/stacked view
        /// </summary>
        public const float RootLevelBottomSpacing = 2f;

        /// <summary>
        /// Horizontal Spacing for resource modules inside a resource group
        /// </summary>
        public const float ModuleResourceHorizontalSpacing = 5f;

        /// <summary>
        /// Icon left margin for modules inside a resource group to align it with the slot label.
        /// </summary>
        public const float ModuleResourceIconLeftMargin = 12f;

        /// <summary>
        /// The height of a slot in a stacked view.
        /// </summary>
        public const float ModuleResourceHeight = 25f;

        /// <summary>
        /// The height of a group wherein Default = FALSE is set.
        /// </summary>
        public const float GroupHeaderHeight = 14f;

        /// <summary>
        /// The height of an slot inside a hardware with no content.
        /// </summary>
        public const float EmptySlotHeight = 25f;

        /// <summary>
        /// Height of Add button in jumpstart
        /// </summary>
        public const float AddButtonHeight = 22f;

        /// <summary>
        /// Right margin of accessory
        /// </summary>
        public const float AccessoryRightMargin = 7f;

        /// <summary>
        /// Left margin of accessory icon
        /// </summary>
        public const float AccessoryIconLeftMargin = 5f;

        /// <summary>
        /// Vertical spacing between accessories and spacing
        /// </summary>
        public const float AccessoryVerticalSpacing = 5f;

        /// <summary>
        /// Horizontal spacing between main hardware and createage if Default=FALSE is not used
        /// </summary>
        public const float NoDefaultGroupHorizontalSpacing = 4f;

        /// <summary>
        /// The spacing between the accessory label and next entry in a part view
        /// </summary>
        public const float SpacingAfterAccessoryLabel = 10f;

        /// <summary>
        /// Vertical spacing between stacked groups of stacked tree items
        /// </summary>
        public const float SpacingAfterGroups = 4f;

        /// <summary>
        /// Spacing between resource groups in a top level node of a stacked tree
        /// </summary>
        public const float SpacingBetweenResourceGroups = 5f;

        /// <summary>
        /// Spacing between the slot icon and the name labels
        /// </summary>
        public const float SpacingBetweenSlotAndLabel = 4f;

        /// <summary>
        /// Consistent spacing between accessory label and accessory modules
        /// </summary>
        public const float SpacingBetweenAccessories = 5f;

        /// <summary>
        /// Consistent spacing between accessory label and accessory modules
        /// </summary>
        public const float SpacingAfterAccessories = 4f;

        /// <summary>
        /// Standard left text margin.
        /// icon image margin + 2pixels border + 6 pixels spacing between icon image and text.        
        /// </summary>
        public const float StandardLeftTextMargin = 50;

        /// <summary>
        /// Standard right text margin.
        /// scroll bar size + 16 pixels expander size - 5 pixels expander should be as close to the border       
        /// </summary>
        public const float StandardRightTextMargin = 32;

        /// <summary>
        /// The vertical offset for parts view facade.
        /// </summary>
        public const float MoveableTerminalPartsViewVerticalOffset = 10f;

        /// <summary>
        /// Standard spacing for Stacked Tree, Parts view, and Icon view auto layout.
        /// </summary>
        public const float SpacingForAutoLayout = 10f;

        /// <summary>
        /// Root level height reduction for Stacked Tree, Parts view and Icon View
        /// The idea is to reduce the hardware height to fit the hardware frame around it
        /// </summary>
        public const float StackedTreeRootLevelTopHeightReduction = 7f;

        /// <summary>
        /// <see cref="StackedTreeRootLevelTopHeightReduction"/>
        /// </summary>
        public const float StackedTreeRootLevelBottomHeightReduction = 13f;
    }
}
