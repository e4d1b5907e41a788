using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Constants for the system diagram.
    /// </summary>
    public static class SystemDiagramConstants
    {
        /// <summary>
        /// The section where we would put the first menu items.
        /// </summary>
        public const double ContextMenuSection1 = 0.1;

        /// <summary>
        /// The separator that goes between the first and second section.
        /// </summary>
        public const double ContextMenuSection1Separator = 0.15;

        /// <summary>
        /// The second section.
        /// </summary>
        public const double ContextMenuSection2 = 0.3;

        /// <summary>
        /// The second section separator.
        /// </summary>
        public const double ContextMenuSection2Separator = 0.35;

        /// <summary>
        /// The third section.
        /// </summary>
        public const double ContextMenuSection3 = 0.5;

        /// <summary>
        /// The third section separator.
        /// </summary>
        public const double ContextMenuSection3Separator = 0.55;

        /// <summary>
        /// The fourth section.
        /// </summary>
        public const double ContextMenuSection4 = 0.7;

        /// <summary>
        /// The fourth section separator.
        /// </summary>
        public const double ContextMenuSection4Separator = 0.75;

        /// <summary>
        /// The unique id to use to suppress the Build Changed dialog.
        /// </summary>
        public const string BuildsInProgress = "BuildsInProgress";

        /// <summary>
        /// The name of the property string for <see cref="SourceElement"/> filtering.
        /// </summary>
        public const string CardFavorite = "Favorite";

        /// <summary>
        /// Is the card at the top level.
        /// </summary>
        public const string CardTopLevel = nameof(CardTopLevel);

        /// <summary>
        /// Not card at the top level.
        /// </summary>
        public const string CardNotTopLevel = nameof(CardNotTopLevel);

        /// <summary>
        /// The name of the property string for <see cref="CollapsedCardFilter"/> filtering.
        /// </summary>
        public const string CardCollapsed = "Collapsed";

        /// <summary>
        /// The card color.
        /// </summary>
        public const string CardColor = "CardColor";

        /// <summary>
        /// The card icon.
        /// </summary>
        public const string CardIcon = "CardIcon";

        /// <summary>
        /// The color code icon off.
        /// </summary>
        public const string ColorCodeIconOff = "ColorCodeIconOff";

        /// <summary>
        /// Primary text for the card.
        /// </summary>
        public const string CardPrimaryText = "CardPrimaryText";

        /// <summary>
        /// Secondary text for the card.
        /// </summary>
        public const string CardSecondaryText = "CardSecondaryText";

        /// <summary>
        /// The name of the property string for <see cref="RelativePathFilter"/> filtering.
        /// </summary>
        public const string RelativePathString = "SoftwareRelativePath";

        /// <summary>
        /// The none to filter on.
        /// </summary>
        public const string CardNone = "None";

        /// <summary>
        /// Whether the diagram setting for content visibility is true. This is
        /// different from the IVC ContentVisibilityExtensions.IsContentVisible value.
        /// </summary>
        public const string IsContentVisible = "IsContentVisible";

        /// <summary>
        /// Derived clocks literal.
        /// </summary>
        public const string CardDerivedClocks = "Derived Clocks";

        /// <summary>
        /// Base clock literal.
        /// </summary>
        public const string CardBaseClock = "Base Clocks";

        /// <summary>
        /// Front IO indicator literal.
        /// </summary>
        public const string CardFrontIo = "Front IO";

        /// <summary>
        /// Digital literal.
        /// </summary>
        public const string DigitalIo = "Digital";

        /// <summary>
        /// Analog literal.
        /// </summary>
        public const string AnalogIo = "Analog";

        /// <summary>
        /// The LayoutManager property name.
        /// </summary>
        public const string LayoutManagerProperty = "LayoutManager";

        /// <summary>
        /// Binding string for the chassis resource view facade. This matches the name of the property
        /// on <see cref="ChassisResourceViewModel"/> that provides an instance of
        /// <see cref="ChassisResourceViewFacade"/>.
        /// </summary>
        public const string ChassisResourceViewFacadeString = "ChassisResourceViewFacade";

        /// <summary>
        /// Binding string for the chassis architecture view facade. This matches the name of the property
        /// on <see cref="ChassisArchitectureViewModel"/> that provides an instance of
        /// <see cref="NationalInstruments.Restricted.SystemDesigner.Views.Chassis.ChassisArchitectureViewFacade"/>.
        /// </summary>
        public const string ChassisArchitectureViewFacadeString = "ChassisArchitectureViewFacade";

        /// <summary>
        /// Binding string for the socket content process named "SocketContentProcess".
        /// </summary>
        public const string SocketContentProcess = nameof(SocketContentProcess);

        /// <summary>
        /// String reference to the AliasName property.
        /// </summary>
        public const string AliasNamePropertyString = "AliasName";

        /// <summary>
        /// Used to stage discarding all transactions associated with the system diagram.
        /// </summary>
        public const string DiscardAllTransactionsTransactionTag = nameof(DiscardAllTransactionsTransactionTag);

        /// <summary>
        /// String name for clock FrequencyInMHz
        /// </summary>
        public const string ClockFrequencyName = "FrequencyInMHz";

        /// <summary>
        /// Name of ProgressBarFill BuildersPhaseMetrics
        /// </summary>
        public const string ProgressBarFillPropertyString = "ProgressBarFill";

        /// <summary>
        /// Build output link appendage.
        /// </summary>
        public const string LastBuildLinkAppendage = "- LastBuild";

        /// <summary>
        /// String constant "Builds" used as a directory path component
        /// </summary>
        public const string BuildsOutputDirectory = "Builds";

        /// <summary>
        /// Data Type String.
        /// </summary>
        public const string DataType = "DataType";

        /// <summary>
        /// Is there a data type extension.
        /// </summary>
        public const string HasExtendedDataType = nameof(HasExtendedDataType);

        /// <summary>
        /// Literal indicator for a Process fpga bitfile.
        /// </summary>
        public const string ProcessFpgaBitfile = "Process.FpgaBitfile";

        /// <summary>
        /// Identifier for reading or writing a BottomRowHeight node.
        /// </summary>
        public const string BottomRowHeightString = "BottomRowHeight";

        /// <summary>
        /// Identifier for reading or writing a PersonalBottomRowHeight node.
        /// </summary>
        public const string PersonalBottomRowHeightString = "PersonalBottomRowHeight";

        /// <summary>
        /// The expected root local name of user demos provided by user configuration.
        /// </summary>
        public const string DiscoveredPaletteItemLocalName = "DiscoveredItem";

        /// <summary>
        /// The constant string literal used to distinguish the
        /// the Kind of model created not by the System Designer editor. Kind is immutable
        /// object, so there is no need to make this Kind static readonly.
        /// If the source document being edited is a (programmatically created)
        /// System Management model, an outer element will contain an attribute matching
        /// this value.
        /// </summary>
        public const string SystemManagementModelDefinitionType = "SystemManagementDefinition";

        /// <summary>
        /// Registered format GUID for dragging.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + "SystemDiagram", LocalizedStrings.SystemDiagramConstants_ClipboardFormatDisplayName);

        /// <summary>
        /// Alias Name String.
        /// </summary>
        public static readonly string AliasNameString = "AliasName";

        /// <summary>
        /// Generic Add <see cref="Card"/> text for the user model.
        /// </summary>
        public static readonly string AddCardUserModelName = LocalizedStrings.SystemDiagramConstants_AddResource;

        /// <summary>
        /// Constant string for sorting in the User Options in their original user order.
        /// </summary>
        public static readonly string DefaultSortUser = LocalizedStrings.SystemDiagramConstants_DefaultSortOrder;

        /// <summary>
        /// Build Output column string.
        /// </summary>
        public static readonly string UserBuildOutputString = LocalizedStrings.SystemDiagramConstants_UserBuildOutputDisplayName;

        /// <summary>
        /// Build Output Path column string.
        /// </summary>
        public static readonly string UserBuildOutputPathString = LocalizedStrings.SystemDiagramConstants_UserBuildOutputPathDisplayName;

        /// <summary>
        /// Build Output Filename column string.
        /// </summary>
        public static readonly string UserBuildOutputFileNameString = LocalizedStrings.SystemDiagramConstants_UserBuildOutputFilenameDisplayName;

        /// <summary>
        /// Build Top-Level VI column string.
        /// </summary>
        public static readonly string UserBuildTopLevelVIString = LocalizedStrings.SystemDiagramConstants_UserBuildTopLevelVIDisplayName;

        /// <summary>
        /// Build settings column string.
        /// </summary>
        public static readonly string UserBuildSettingsString = LocalizedStrings.SystemDiagramConstants_UserBuildSettingsDisplayName;

        /// <summary>
        /// BuildVersion column string.
        /// </summary>
        public static readonly string UserBuildVersionString = LocalizedStrings.SystemDiagramConstants_UserBuildVersionDisplayName;

        /// <summary>
        /// No Build Target string.
        /// </summary>
        public static readonly string NoTopLevelVIString = LocalizedStrings.SystemDiagramConstants_NoTopLevelVIDisplayName;

        /// <summary>
        /// Build Spec Name column string.
        /// </summary>
        public static readonly string UserBuildSpecString = LocalizedStrings.SystemDiagramConstants_UserBuildSpecDisplayName;

        /// <summary>
        /// Replace Target column string.
        /// </summary>
        public static readonly string UserOnboardClockString = LocalizedStrings.SystemDiagramConstants_UserOnboardClockDisplayName;

        /// <summary>
        /// Not available string.
        /// </summary>
        public static readonly string UserNoLastBuild = LocalizedStrings.SystemDiagramConstants_UserNoBuildDisplayName;

        /// <summary>
        /// Currently building with progress bar.
        /// </summary>
        public static readonly string UserBuilding = LocalizedStrings.SystemDiagramConstants_UserBuildingDisplayName;

        /// <summary>
        /// Open Results string.
        /// </summary>
        public static readonly string UserLastBuild = LocalizedStrings.SystemDiagramConstants_UserLastBuildDisplayName;

        /// <summary>
        /// Delete string.
        /// </summary>
        public static readonly string UserDelete = LocalizedStrings.SystemDiagramConstants_UserDeleteDisplayName;

        /// <summary>
        /// Remove string.
        /// </summary>
        public static readonly string UserRemove = LocalizedStrings.SystemDiagramConstants_UserRemoveDisplayName;

        /// <summary>
        /// Duplicate string.
        /// </summary>
        public static readonly string UserDuplicate = LocalizedStrings.SystemDiagramConstants_UserDuplicateDisplayName;

        /// <summary>
        /// Find References string.
        /// </summary>
        public static readonly string UserFindReferences = LocalizedStrings.SystemDiagramConstants_UserFindReferencesDisplayName;

        /// <summary>
        /// Find in Files string.
        /// </summary>
        public static readonly string UserFindInFiles = LocalizedStrings.SystemDiagramConstants_UserFindInFilesDisplayName;

        /// <summary>
        /// Rename string.
        /// </summary>
        public static readonly string UserRename = LocalizedStrings.SystemDiagramConstants_UserRenameDisplayName;

        /// <summary>
        /// User to custom label string.
        /// </summary>
        public static readonly string UserToCustomLabel = LocalizedStrings.SystemDiagramConstants_UserToCustomLabelDisplayName;

        /// <summary>
        /// User to Model Type Name.
        /// </summary>
        public static readonly string UserToModelNameLabel = LocalizedStrings.SystemDiagramConstants_UserToModelNameDisplayName;

        /// <summary>
        /// User to default label string.
        /// </summary>
        public static readonly string UserToDefault = LocalizedStrings.SystemDiagramConstants_UserToDefaultDisplayName;

        /// <summary>
        /// User to hostname string.
        /// </summary>
        public static readonly string UserToHostname = LocalizedStrings.SystemDiagramConstants_UserToHostnameDisplayName;

        /// <summary>
        /// Expand string.
        /// </summary>
        public static readonly string UserExpand = LocalizedStrings.SystemDiagramConstants_UserExpandDisplayName;

        /// <summary>
        /// Collapse string.
        /// </summary>
        public static readonly string UserCollapse = LocalizedStrings.SystemDiagramConstants_UserCollapseDisplayName;

        /// <summary>
        /// Find Parent.
        /// </summary>
        public static readonly string UserFindParent = LocalizedStrings.SystemDiagramConstants_UserFindParentDisplayName;

        /// <summary>
        /// Find the build output.
        /// </summary>
        public static readonly string UserFindBuildOutput = LocalizedStrings.SystemDiagramConstants_FindBuildOutputDisplayName;

        /// <summary>
        /// Display all favorites.
        /// </summary>
        public static readonly string UserFavorite = LocalizedStrings.SystemDiagramConstants_UserFavoriteDisplayName;

        /// <summary>
        /// Display all that do not have CardNone of the <see cref="SourceElement"/>.
        /// </summary>
        public static readonly string UserNone = LocalizedStrings.SystemDiagramConstants_ShowAllDisplayName;

        /// <summary>
        /// Display all that do not have CardTopLevel of the <see cref="SourceElement"/>.
        /// </summary>
        public static readonly string UserTopLevel = LocalizedStrings.SystemDiagramConstants_TopLevelDisplayName;

        /// <summary>
        /// Display all that do not have CardNotTopLevel of the <see cref="SourceElement"/>.
        /// </summary>
        public static readonly string UserNotTopLevel = LocalizedStrings.SystemDiagramConstants_NotTopLevelDisplayName;

        /// <summary>
        /// Display all of the software items in the palette.
        /// </summary>
        public static readonly string UserFunctions = LocalizedStrings.SystemDiagramConstants_FunctionsDisplayName;

        /// <summary>
        /// No top-level VI string.
        /// </summary>
        public static readonly string NoTopLevelVI = LocalizedStrings.SystemDiagramConstants_NoTopLevelVIDisplayName;

        /// <summary>
        /// Name for local hardware alias
        /// </summary>
        public static readonly string LocalSystemHardwareAlias = LocalizedStrings.SystemDiagramConstants_LocalhostDisplayName;

        /// <summary>
        /// String identifying the DataItem direction in the EditVariable dialog.
        /// </summary>
        public static readonly string UserDirection = LocalizedStrings.SystemDiagramConstants_DirectionDisplayName;

        /// <summary>
        /// String identifying the DataItem data type in the EditVariable dialog.
        /// </summary>
        public static readonly string UserDataType = LocalizedStrings.SystemDiagramConstants_DataTypeDisplayName;

        /// <summary>
        /// Strong identifying the DataItem dimensions in the EditVariable dialog.
        /// </summary>
        public static readonly string UserDimensions = LocalizedStrings.SystemDiagramConstants_DimensionsDisplayName;

        /// <summary>
        /// String identifying the DataItem dimensions for the dimensions dialog
        /// in the EditVariable dialog.
        /// </summary>
        public static readonly string UserDialogDimensions = LocalizedStrings.SystemDiagramConstants_ConfigureDimensionsDisplayName;

        /// <summary>
        /// Scalar DataItem label for the EditVariable dialog.
        /// </summary>
        public static readonly string ScalarLabel = LocalizedStrings.SystemDiagramConstants_ScalarDisplayName;

        /// <summary>
        /// 1D Array DataItem label for the EditVariable dialog.
        /// </summary>
        public static readonly string Array1DLabel = LocalizedStrings.SystemDiagramConstants_1DArrayDisplayName;

        /// <summary>
        /// Array size label for the EditVariable dialog.
        /// </summary>
        public static readonly string ArraySizeLabel = LocalizedStrings.SystemDiagramConstants_ArraySizeDisplayName;

        /// <summary>
        /// Element label for the EditVariable dialog.
        /// </summary>
        public static readonly string ElementGroupLabel = LocalizedStrings.SystemDiagramConstants_ElementGroupDisplayName;

        /// <summary>
        /// Behavior label for the EditVariable dialog.
        /// </summary>
        public static readonly string BehaviorGroupLabel = LocalizedStrings.SystemDiagramConstants_BehaviorGroupDisplayName;

        /// <summary>
        /// InitialValue label for the EditVariable dialog.
        /// </summary>
        public static readonly string InitialValueGroupLabel = LocalizedStrings.SystemDiagramConstants_InitialValueGroupDisplayName;

        /// <summary>
        /// String identifying the Label(ControlLabel) for the EditVariable dialog.
        /// </summary>
        public static readonly string HeaderLabel = LocalizedStrings.SystemDiagramConstants_LabelDisplayName;

        /// <summary>
        /// String identifying the Label(ControlLabel) for the EditVariable dialog.
        /// </summary>
        public static readonly string TypeLabel = LocalizedStrings.SystemDiagramConstants_TypeLabel;

        /// <summary>
        /// The string for when there are multiple values.
        /// </summary>
        public static readonly string MultipleValues = LocalizedStrings.SystemDiagramConstants_MultipleValuesDisplayName;

        /// <summary>
        /// Value is not available.
        /// </summary>
        public static readonly string UserValueNotAvailable = LocalizedStrings.SystemDiagramCommands_NotAvailable;

        /// <summary>
        /// The XName for the Software content.
        /// </summary>
        // Do not change value without corresponding update in SysDesignerDefinitions.xml.
        public static readonly string ProcessSoftware = "Process.Software";

        /// <summary>
        /// The XName for the Software content.
        /// </summary>
        public static readonly XName ProcessSoftwareXName = XName.Get(ProcessSoftware, "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
