using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides commands.
    /// </summary>
    public static partial class ComponentCommands
    {
        /// <summary>
        /// Unique Id prefix for the component editor.
        /// </summary>
        public static readonly string ComponentEditorUniqueIdPrefix = "NI.ComponentEditor:";

        private static readonly string _componentCommandsUniqueIdPrefix = ComponentEditorUniqueIdPrefix + "ComponentCommands.";

        /// <summary>
        /// Gets the command that is the target of the "Componen->Add Menu" which is the add button in the -Project Explorer-
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AddNewComponentItemGroupCommand = new ShellRelayCommand(execute: null, canExecute: null)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "AddNewItemGroup",
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectExplorerCommands_AddItem,
            SmallImageSource = (ImageSource)ShellCommands.LoadResource("ProjectExplorer/Images/AddPullDown_16x16.png"),
            UIType = "button",
            Weight = 0.30
        };

        /// <summary>
        /// Command which contains build group command and build output path commands.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx BuildGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Commands_BuildGroup,
            UniqueId = _componentCommandsUniqueIdPrefix + "BuildGroupCommand",
            Weight = 0.3f
        };

        /// <summary>
        /// Command that lays out UserVersionGroup and UserAutoIncrementCommand.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/> or parameter type <see cref="DistributionViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserDetailsGroup = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Commands_VersionDetailsGroup,
            UniqueId = _componentCommandsUniqueIdPrefix + "UserDetailsGroupCommand",
            Weight = 0.1f
        };

        /// <summary>
        /// Command that lays out the user version labels and user version text boxes.
        /// Invisible command that contains multiple visual commands.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/> or parameter type <see cref="DistributionViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserVersionGroup = new ShellRelayCommand
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "UserVersionGroupCommand"
        };

        /// <summary>
        /// Command that lays out the component product and component company.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/> or parameter type <see cref="DistributionViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ComponentProtectionGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Commands_ComponentProtectionGroup,
            UniqueId = _componentCommandsUniqueIdPrefix + "ComponentProtectionGroupCommand",
            Weight = 0.1f
        };

        /// <summary>
        /// Command that lays out the conditional disable symbols.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/> or parameter type <see cref="DistributionViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ConditionalDisableSymbolsGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) // No need for a callback, since the group doesn't do anything itself, only contains visual commands.
        {
            LabelTitle = LocalizedStrings.Commands_ConditionalDisableSymbolsGroupName,
            UniqueId = _componentCommandsUniqueIdPrefix + "ConditionalDisableSymbolsGroup"
        };

        /// <summary>
        /// Command that lays out the component tools grouping.
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/> or parameter type <see cref="DistributionViewModel"/>
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ComponentToolsGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Commands_ComponentToolsGroup,
            UniqueId = _componentCommandsUniqueIdPrefix + "ComponentToolsGroupCommand"
        };

        /// <summary>
        /// Command that lays out the PaletteFileCommand and PaletteFileVersionCommand.
        /// This command supports a parameter of type <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx PaletteFileOperationGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, PaletteFileOperationGroupCanExecute)
        {
            LabelTitle = LocalizedStrings.Commands_PaletteFileOperation,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteFileOperationGroupCommand",
        };

        /// <summary>
        /// Command that lets the user create a Source Model-based palette file or recreate a legacy palette file.
        /// This command supports a parameter of type <see cref="ComponentConfigurationViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx CreatePaletteFileGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ComponentDocument_CreatePaletteLabel,
            UniqueId = _componentCommandsUniqueIdPrefix + "CreatePaletteFileGroupCommand"
        };

        /// <summary>
        /// Command that lays out the CreateSourceModelPaletteFile, CreateLegacyPaletteFile, RecreateLegacyPaletteFile, and RecreateSourceModelPaletteFile commands.
        /// This command supports a parameter of type <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx PaletteGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.Commands_PaletteGroup,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteGroupCommand",
        };

        /// <summary>
        /// Command visual factory for a three line editable text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandVisualFactory ThreeLineTextBoxFactory = new TextBoxFactory
        {
            IsReadOnly = false,
            SelectOnFocus = true,
            Height = 54,
            LabelOrientation = Orientation.Vertical
        };

        /// <summary>
        /// Command visual factory for a three line readonly text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandVisualFactory ReadOnlyThreeLineTextBoxFactory = new TextBoxFactory
        {
            IsReadOnly = true,
            SelectOnFocus = true,
            Height = 54,
            LabelOrientation = Orientation.Vertical
        };

        /// <summary>
        /// A static initial readonly command that contains the current component icon.
        /// This command supports a parameter of type <see cref="ComponentConfigurationViewModel"/> or parameter type <see cref="ComponentConfigurationDocument"/>.
        /// This command calls the CanExecute delegate and updates the NineGridCommandParameter's data field to the image source of the current component icon.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ComponentIconCommand = new ShellRelayCommand(
            execute: null,
            canExecute: CanExecuteIcon)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "ComponentIconCommand"
        };

        /// <summary>
        /// A static initial readonly command that contains the lock glyph.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly Lazy<ICommandEx> ComponentLockedIcon = new Lazy<ICommandEx>(() => new ShellRelayCommand(
            execute: null,
            canExecute: CanExecuteLockedWarningGlyph)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "ComponentLockedIcon",
            LabelTitle = LocalizedStrings.Tooltip_ComponentDocumentLocked,
            SmallImageSource = CreateOrangeLockIcon()
        });

        /// <summary>
        /// A static initial readonly command that changes the Product Name of a component.
        /// This command supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ProductNameCommand = new ShellRelayCommand(
            HandleSetProductName,
            CanSetProductName)
        {
            LabelTitle = LocalizedStrings.Commands_ComponentProduct,
            UniqueId = _componentCommandsUniqueIdPrefix + "ProductNameCommand",
        };

        /// <summary>
        /// A static readonly command that changes the Company Name of a component.
        /// This command supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx CompanyNameCommand = new ShellRelayCommand(
            HandleSetCompanyName,
            CanSetCompanyName)
        {
            LabelTitle = LocalizedStrings.Commands_ComponentCompany,
            UniqueId = _componentCommandsUniqueIdPrefix + "CompanyNameCommand",
        };

        /// <summary>
        /// A static readonly command that changes to protection setting of the current component.
        /// This command supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ProtectionCommand = new ShellRelayCommand(
            HandleSetProtection,
            CanSetProtection)
        {
            LabelTitle = LocalizedStrings.Commands_ComponentProtection,
            UniqueId = _componentCommandsUniqueIdPrefix + "ProtectionCommand",
        };

        /// <summary>
        /// Command that adds a new component from a file or folder
        /// This command supports a selection of an enumerable of <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>. 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AddNewComponentFromItemContextMenuCommand = new ShellRelayCommand(
            OnAddNewComponentFromItem,
            CanAddNewComponentFromItem)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "AddNewComponentFromItemContextMenuCommand",
            LabelTitle = LocalizedStrings.Commands_CreateComponentFromItem
        };

        /// <summary>
        /// A static readonly command that changes the build output directory of the current component.
        /// This command supports a parameter of type <see cref="ComponentDefinition"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx BuildOutputPathCommand = new ShellRelayCommand(
            HandleSetBuildOutputPath,
            CanSetBuildOutputPath)
        {
            LabelTitle = LocalizedStrings.Commands_BuildPath,
            UniqueId = _componentCommandsUniqueIdPrefix + "BuildOutputPathCommand"
        };

        /// <summary>
        /// A static readonly command that locate the build output directory of the current component.
        /// </summary>
        /// <remarks>
        /// This command supports a parameter of type <see cref="ComponentEditorViewModel"/>.
        /// </remarks>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx LocateBuildDirectoryCommand = new ShellRelayCommand(
            HandleLocateBuildDirectory,
            CanLocateBuildDirectory)
        {
            LabelTitle = LocalizedStrings.Commands_LocateBuildDirectoryCommand,
            UniqueId = _componentCommandsUniqueIdPrefix + "LocateBuildDirectoryCommand"
        };

        private const int VersionBoxWidth = 45;

        #region Major/Minor/Build/Revision Width Constants

        private const int MajorColumnIndex = 1;

        private const int MinorColumnIndex = 2;

        private const int BuildColumnIndex = 3;

        private const int RevisionColumnIndex = 4;

        /// <summary>
        /// Row 0 holds the Version label and then the four text boxes; row 1 holds the four segment
        /// labels under their boxes. Children fill these cells in the order AddVersionCommands adds
        /// them.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _forComponentVersionInstance = new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
        {
            // This is the column widths for the build intent.
            // First column is Star. All other columns are pixel, so width is explicit. Based off of what is in the editor (x, 45, 45, 45, 45).
            ColumnDefinitions = new[]
            {
                new ColumnDefinition
                {
                    // The label column stretches; the four version columns are fixed at
                    // VersionBoxWidth pixels so the boxes line up with their labels.
                    Width = new GridLength(1, GridUnitType.Star)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(45, GridUnitType.Pixel)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(45, GridUnitType.Pixel)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(45, GridUnitType.Pixel)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(45, GridUnitType.Pixel)
                }
            },

            // First row 24. Second row is 24 because there are boxes and boxes have a fixed height of 24
            RowDefinitions = new[]
            {
                new RowDefinition
                {
                    // Both rows are 24 pixels, the fixed height of the version boxes.
                    Height = new GridLength(24, GridUnitType.Pixel)
                },
                new RowDefinition
                {
                    Height = new GridLength(24, GridUnitType.Pixel)
                }
            },
            ChildrenDefinition = new[]
            {
                new GridLayoutFactoryChild(0, 0),
                new GridLayoutFactoryChild(0, MajorColumnIndex),
                new GridLayoutFactoryChild(0, MinorColumnIndex),
                new GridLayoutFactoryChild(0, BuildColumnIndex),
                new GridLayoutFactoryChild(0, RevisionColumnIndex),

                new GridLayoutFactoryChild(1, MajorColumnIndex),
                new GridLayoutFactoryChild(1, MinorColumnIndex),
                new GridLayoutFactoryChild(1, BuildColumnIndex),
                new GridLayoutFactoryChild(1, RevisionColumnIndex)
            }
        });

        /// <summary>
        /// Only one child cell is defined, at row 0, column 1.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _forComponentSubTypeInHeaderInstance = new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
        {
            // First column is 50 due to translations of "Framework". Second column is star sizing.
            ColumnDefinitions = new[]
            {
                new ColumnDefinition
                {
                    // The first column is a fixed 50 pixels; the combo box goes in the star
                    // column.
                    Width = new GridLength(50, GridUnitType.Pixel)
                },
                new ColumnDefinition
                {
                    Width = new GridLength(1, GridUnitType.Star)
                }
            },

            // 24 due to the height of the combo box
            RowDefinitions = new[]
            {
                new RowDefinition
                {
                    Height = new GridLength(24, GridUnitType.Pixel)
                }
            },

            // Make the combo box white start at column 1.
            ChildrenDefinition = new[]
            {
                new GridLayoutFactoryChild(0, 1)
            }
        });
        #endregion

        private static readonly TextBoxFactory _versionTextBoxFactory = new TextBoxFactory
        {
            Width = 28,
            CreateLabel = false
        };

        private static readonly StaticTextFactory _versionLabelStaticTextFactory = new StaticTextFactory
        {
            CreateLabel = false,
            TextAlignment = System.Windows.TextAlignment.Center,
        };

        /// <summary>
        /// A static readonly command that changes the current component's major version. It is used with a pair of
        /// text boxes and labels to build a full version string. This command
        /// supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserMajorVersionCommand = new ShellRelayCommand(
            HandleSetMajorVersion,
            CanSetMajorVersion)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "UserMajorVersionCommand",
        };

        /// <summary>
        /// A static readonly command that changes the current component's minor version. It is used with a pair of
        /// text boxes and labels to build a full version string. This command
        /// supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserMinorVersionCommand = new ShellRelayCommand(
            HandleSetMinorVersion,
            CanSetMinorVersion)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "UserMinorVersionCommand",
        };

        /// <summary>
        /// A static readonly command that changes the current component's build version. It is used with a pair of
        /// text boxes and labels to build a full version string. This command
        /// supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserBuildVersionCommand = new ShellRelayCommand(
            HandleSetBuildVersion,
            CanSetBuildVersion)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "UserBuildVersionCommand",
        };

        /// <summary>
        /// A static readonly command that changes the current component's revision version. It is used with a pair of
        /// text boxes and labels to build a full version string. This command
        /// supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx UserRevisionVersionCommand = new ShellRelayCommand(
            HandleSetRevisionVersion,
            CanSetRevisionVersion)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "UserRevisionVersionCommand",
        };

        /// <summary>
        /// A static readonly command that returns "Version". This command supports a parameter of type <see cref="ComponentViewModel"/> and is used as a
        /// label.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx VersionLabelCommand = new ShellRelayCommand(null, CanSetVersionLabel)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "VersionLabelCommand",
        };

        /// <summary>
        /// A static readonly command that returns "Major". This command supports a parameter of type <see cref="ComponentViewModel"/> and is used as a
        /// label for the major version text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx MajorVersionLabelCommand = new ShellRelayCommand(null, CanSetMajorVersionHelperLabel)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "MajorVersionLabelCommand",
        };

        /// <summary>
        /// A static readonly command that returns "Minor". This command supports a parameter of type <see cref="ComponentViewModel"/> and is used as a
        /// label for the minor version text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx MinorVersionLabelCommand = new ShellRelayCommand(null, CanSetMinorVersionHelperLabel)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "MinorVersionLabelCommand",
        };

        /// <summary>
        /// A static readonly command that returns "Build". This command supports a parameter of type <see cref="ComponentViewModel"/> and is used as a
        /// label for the build version text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx BuildVersionLabelCommand = new ShellRelayCommand(null, CanSetBuildVersionHelperLabel)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "BuildVersionLabelCommand",
        };

        /// <summary>
        /// A static readonly command that returns "Revision". This command supports a parameter of type <see cref="ComponentViewModel"/> and is used as a
        /// label for the revision version text box.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx RevisionVersionLabelCommand = new ShellRelayCommand(null, CanSetRevisionVersionHelperLabel)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "RevisionVersionLabelCommand",
        };

        /// <summary>
        /// A static readonly command that returns a boolean value whether or not the Component document's version should auto increment on build or not.
        /// This command supports a parameter of type <see cref="ComponentViewModel"/> and acts as a checkbox.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AutoIncrementOnBuildCommand = new ShellRelayCommand(
            HandleSetAutoIncrementOnBuild,
            CanSetAutoIncrementOnBuild)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionAutoIncrementOnBuildCommand,
            UniqueId = _componentCommandsUniqueIdPrefix + "AutoIncrementOnBuildCommand",
        };

        /// <summary>
        /// A static readonly command that changes the current component's description.
        /// This command supports a parameter of type <see cref="ComponentViewModel"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx DescriptionCommand = new ShellRelayCommand(
            HandleSetDescription,
            CanSetDescription)
        {
            LabelTitle = LocalizedStrings.Commands_ComponentDescriptionCommand,
            UniqueId = _componentCommandsUniqueIdPrefix + "DescriptionCommand",
        };

        /// <summary>
        /// A static readonly command that returns the name of a Source Model-based palette file.
        /// This command supports a parameter of type <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/> and acts as a label.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx PaletteFileNameLabelCommand = new ShellRelayCommand(null, PaletteFileNameLabelCanExecute)
        {
            LabelTitle = LocalizedStrings.Commands_PaletteFileName,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteFileNameLabelCommand"
        };

        /// <summary>
        /// A static readonly command that edits a Source Model-based palette file. This command supports a parameter of type <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx EditPaletteFileCommand = new ShellRelayCommand(HandleEditPaletteFile, CanEditPaletteFile)
        {
            LabelTitle = LocalizedStrings.Commands_PaletteFileEdit,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteFileEditCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentCommands), "Resources/PaletteFileEdit.png")
        };

        /// <summary>
        /// A static readonly command that removes a Source Model-based Palette file from a component. This command supports a parameter of type <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx RemovePaletteFileCommand = new ShellRelayCommand(HandleRemovePaletteFile, CanRemovePaletteFile)
        {
            LabelTitle = LocalizedStrings.Commands_PaletteFileRemove,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteFileRemoveCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentCommands), "Resources/PaletteFileRemove.png")
        };

        /// <summary>
        /// A static readonly command that creates a new source model-based palette file. This command supports a parameter of type <see cref="ComponentConfigurationViewModel"/>.
        /// </summary> 
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx CreatePaletteFileCommand = new ShellRelayCommand(HandleCreateSourceModelPalette, CanCreateSourceModelPalette)
        {
            LabelTitle = LocalizedStrings.ComponentDocument_CreatePaletteLabel,
            UniqueId = _componentCommandsUniqueIdPrefix + "PaletteFileCreateCommand"
        };

        /// <summary>
        /// A static readonly command that lets a command sub-type change. This command supports a parameter of type <see cref="ComponentConfigurationViewModel"/>.
        /// </summary> 
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx ComponentSubtypeSwitcherCommand = new ShellRelayCommand(HandleSwitchComponentSubType, CanSwitchComponentSubType)
        {
            LabelTitle = LocalizedStrings.Commands_SwitchComponentSubtypeCommandName,
            UniqueId = _componentCommandsUniqueIdPrefix + "ComponentSubtypeSwitcherCommand",
        };

        /// <summary>
        /// Creates a command that duplicates the current configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx DuplicateConfigCommand = new ShellRelayCommand(
            HandleDuplicateConfig,
            CanAddNewComponentConfiguration)
        {
            LabelTitle = LocalizedStrings.Commands_DuplicateConfig,
            UniqueId = _componentCommandsUniqueIdPrefix + "DuplicateConfig",
        };

        /// <summary>
        /// Creates a command that adds a new configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AddNewComponentConfigurationCommand = new ShellRelayCommand(
            HandleAddNewComponentConfiguration,
            CanAddNewComponentConfiguration)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "AddNewConfiguration",
            LabelTitle = LocalizedStrings.Commands_AddNewConfiguration,
            Weight = .01
        };

        /// <summary>
        /// Creates a command that removes the configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx RemoveComponentConfigurationCommand = new ShellSelectionRelayCommand(HandleRemoveComponentConfiguration, CanRemoveComponentConfiguration)
        {
            UniqueId = _componentCommandsUniqueIdPrefix + "RemoveConfiguration",
            LabelTitle = LocalizedStrings.ComponentCommands_RemoveComponentConfiguration,
        };

        /// <summary>
        /// Create a command to create a new library.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AddNewLibraryDialogCommand = new ShellRelayCommand(OnAddNewLibraryDialogCommand)
        {
            UniqueId = "NI.ComponentEditor:AddNewLibraryDialogCommand",
            LabelTitle = LocalizedStrings.Commands_AddNewLibraryMenuDisplayName,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), "Resources/Library_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), "Resources/Library_32x32.png"),
            MenuParent = MenuPathCommands.FileNewMenu,
            Weight = 0.498,
        };

        /// <summary>
        /// Creates a command that adds a sub-namespace to the Sources area.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ShellRelayCommand AddNamespaceCommand = new ShellRelayCommand(HandleAddNamespace, CanAddContent)
        {
            UniqueId = ComponentCommandContentProvider.ComponentCommandContentProviderUniqueIdPrefix + "AddNamespaceCommand",
            LabelTitle = LocalizedStrings.Commands_AddNewNamespace,
            Weight = 0.0,
        };

        /// <summary>
        /// Creates a command that imports a file in the Sources area.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ShellRelayCommand ImportFileToNamespaceCommand = new ShellRelayCommand(HandleImportFile, CanImportFiles)
        {
            UniqueId = ComponentCommandContentProvider.ComponentCommandContentProviderUniqueIdPrefix + "ImportFileToNamespaceCommand",
            LabelTitle = LocalizedStrings.Commands_ImportFile,
            Weight = .9,
        };

        /// <summary>
        /// Create a command to create a new application.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Command members are typically accessed directly")]
        public static readonly ICommandEx AddNewApplicationDialogCommand = new ShellRelayCommand(OnAddNewApplicationDialogCommand, CanAddNewApplication)
        {
            UniqueId = "NI.ComponentEditor:AddNewApplicationDialogCommand",
            LabelTitle = LocalizedStrings.Commands_AddNewApplicationMenuDisplayName,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), "Resources/Application_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), "Resources/Application_32x32.png"),
            MenuParent = MenuPathCommands.FileNewMenu,
            Weight = 0.497,
        };

        /// <summary>
        /// Gets whether the PaletteFileOperationGroupCommand should be visible
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="host">The host</param>
        /// <param name="site">The site</param>
        /// <returns>Whether the command is executable</returns>
        private static bool PaletteFileOperationGroupCanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Hidden by default, so the group also stays hidden when there is no active
            // configuration.
            parameter.Visible = false;
            ComponentConfigurationViewModel activeConfiguration = ComponentCommandUtilities.GetActiveConfiguration(site);
            if (activeConfiguration != null)
            {
                // The group shows only when at least one associated palette is in a valid state;
                // an empty palette list hides it.
                parameter.Visible = activeConfiguration.AssociatedPalettes.Any(e => e.IsValidState());
            }
            
            return parameter.Visible;
        }

        /// <summary>
        /// Can Execute the icon command.
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">the site</param>
        /// <returns>false, no need to call execute ever</returns>
        private static bool CanExecuteIcon(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This CanExecute only fills the nine-grid with the document's large icon. It always
            // returns false because the icon has no action to run.
            if (parameter.Parameter != null)
            {
                NineGridData ninegridData = NineGridData.CreateStretchNineGrid();
                // The parameter must be a ComponentDocument; the double cast reads
                // LargeDocumentIcon through the Document base type.
                ninegridData.ImageSource = (ImageSource)((Document)(ComponentDocument)parameter.Parameter).LargeDocumentIcon;
                ((NineGridCommandParameter)parameter).Data = new RenderDataCollection(ninegridData);               
            }

            return false;
        }

        /// <summary>
        /// Changes the tooltip and IsEnabled property for the locked document indicator.
        /// </summary>
        /// <param name="parameter">The current parameter</param>
        /// <param name="host">The current host.</param>
        /// <param name="site">The current site</param>
        /// <returns>Whether or not this command can execute.</returns>
        private static bool CanExecuteLockedWarningGlyph(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentEditorViewModel viewModel = parameter.Parameter as ComponentEditorViewModel;
            if (viewModel != null)
            {
                ComponentDefinition component = viewModel.ComponentDefinition;
                // The glyph's visual is changed directly; without a FrameworkElement or a
                // component there is nothing to update, and the method returns false.
                FrameworkElement fe = parameter.AssociatedVisual.CastToVisual().AsFrameworkElement;
                if (fe != null && component != null)
                {
                    List<string> reservedSymbols;

                    // The single & evaluates both calls, so IsReserved always runs and
                    // reservedSymbols is filled before it is used in the tooltip. The glyph shows
                    // only when the component is reserved and the document is locked.
                    if (component.IsReserved(out reservedSymbols) & component.IsDocumentLocked())
                    {
                        fe.IsEnabled = false;
                        fe.Opacity = 100;
                        InfoTipFramework.RemoveInfoTip(fe);
                        // At most 10 reserved symbols are listed in the tooltip, one per line,
                        // with an ellipsis after them.
                        fe.ToolTip = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Tooltip_ComponentDocumentLocked, reservedSymbols.CreateStringFromStringSeparatedByNewlinesWithEllipsis(10));
                        fe.Visibility = Visibility.Visible;

                        // Returning true here marks the glyph as enabled for the command system,
                        // while the visual itself is disabled at the line above.
                        return true;
                    }

                    // In every other state the glyph is hidden rather than collapsed, so the space
                    // it takes in the layout stays the same.
                    InfoTipFramework.RemoveInfoTip(fe);
                    fe.ToolTip = string.Empty;
                    fe.Visibility = Visibility.Hidden;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the Product Name of a component to the command's text parameter
        /// </summary>
        /// <param name="parameter">the parameter - must be a text command parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetProductName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((ComponentViewModel)parameter.Parameter).Product = TextCommandParameter.GetText(parameter);
        }

        /// <summary>
        /// Checks to see if we can set the product name
        /// </summary>
        /// <param name="parameter">The parameter which stores the new Product Name</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if the parameter is a TextCommandParameter, false otherwise</returns>
        private static bool CanSetProductName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentViewModel componentViewModel = parameter.Parameter as ComponentViewModel;
            if (componentViewModel != null)
            {
                TextCommandParameter.SetText(parameter, componentViewModel.Product);

                // The current product is shown even when the document is locked; only editing is
                // disabled.
                return !componentViewModel.IsDocumentLocked();
            }

            return false;
        }

        /// <summary>
        /// Handle a call to set the company name for a component
        /// </summary>
        /// <param name="parameter">the parameter - must be a text command parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetCompanyName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((ComponentViewModel)parameter.Parameter).Company = TextCommandParameter.GetText(parameter);
        }

        /// <summary>
        /// Check to see if we can set the company name
        /// </summary>
        /// <param name="parameter">The parameter used by the setter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if parameter is text command parameter, false otherwise</returns>
        private static bool CanSetCompanyName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentViewModel componentViewModel = parameter.Parameter as ComponentViewModel;
            if (componentViewModel != null)
            {
                TextCommandParameter.SetText(parameter, componentViewModel.Company);

                // The current company is shown even when the document is locked; only editing is
                // disabled.
                return !componentViewModel.IsDocumentLocked();
            }

            return false;
        }

        /// <summary>
        /// The handler for toggling whether or not a Component is protected (not locked) when it is built.
        /// Note: This command is defined and registered as a checkbox control type.  When toggled ON,
        /// the command parameter is set to TRUE, otherwise it is set to FALSE.
        /// </summary>
        /// <param name="parameter">The button to toggle.</param>
        /// <param name="host">the composition host.</param>
        /// <param name="site">The current document edit site.</param>
        private static void HandleSetProtection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((ComponentViewModel)parameter.Parameter).ProtectWhenBuilt = parameter.IsCheckedOrDefault(false);
        }

        /// <summary>
        /// Currently, since command depends on a checkbox, we show the category and display
        /// name regardless of the <see cref="IComponentSubtypeSemanticProperties.CanDiagramsBeProtected"/> property
        /// of the component sub-type. However, if <see cref="IComponentSubtypeSemanticProperties.CanDiagramsBeProtected"/>
        /// is false, the command is hidden and disabled. However, we still show the command if the item is checked.
        /// </summary>
        /// <param name="parameter">the parameter - must be a text command parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>Whether the command can be executed.</returns>
        private static bool CanSetProtection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.Parameter as ComponentViewModel;
            if (viewModel == null)
            {
                return false;
            }

            // The checkbox reflects ProtectWhenBuilt before any early return, so a locked document
            // still shows the stored state.
            parameter.SetChecked(viewModel.ProtectWhenBuilt);

            if (viewModel.IsDocumentLocked())
            {
                return false;
            }

            // This chain assumes an in-edit configuration with a subtype. Only the semantic
            // properties at its end are null-checked.
            var componentSubtypeSemanticProperties = viewModel.InEditConfigurationViewModel.ComponentConfiguration.ComponentSubtype.ComponentSubtypeSemanticProperties;

            // If the subtype cannot protect diagrams, or its semantic properties are null, the box
            // is disabled while unchecked. It stays enabled while checked so the user can still
            // turn protection off.
            if (!(componentSubtypeSemanticProperties?.CanDiagramsBeProtected ?? false) && !viewModel.ProtectWhenBuilt)
            {
                return false;
            }

            // If the component is currently licensed, then we can't change the protect when built setting to avoid
            // license errors.
            return !viewModel.ComponentDefinition.IsComponentLicensed();
        }
        private static void OnAddNewComponentFromItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var parameterItems = (IEnumerable<Envoy>)parameter.Parameter;
            // The first selected item's file name, without its extension, is the default name and
            // root namespace. For example, Foo.gvi gives "Foo". The selection must not be empty.
            string fileName = StringUtilities.GetFileNameWithoutExtension(parameterItems.First().Name.Last);
            var options = new AddNewComponentDialogOptions
            {
                CreationMode = AddNewComponentDialogCreationMode.CreateApplicationOrLibrary,
                SelectedTargetReadOnly = false,
                ShowIncludeDependencies = true,
                DefaultComponentName = fileName,
                DefaultRootNamespace = fileName
            };

            //  If any of the envoy provided are under the target "Null", this means they are in the Project Explorer, unassociated with any component.
            //  This means we need to set the component they'll be added to as the preferred component. We do this by looking for the preferred envoy.
            List<Envoy> newEnvoysToReparent = new List<Envoy>();
            foreach (var envoy in parameterItems)
            {
                if (envoy.IsUnderNullTarget())
                {
                    // Envoys under the null target are in the Project Explorer without a
                    // component. They are moved through their preferred envoy when one exists, and
                    // otherwise as they are.
                    newEnvoysToReparent.Add(envoy.TryGetPreferredEnvoy() ?? envoy);
                }
                else
                {
                    newEnvoysToReparent.Add(envoy);
                }
            }

            new AddNewComponentDialog(site.Host, options, results =>
            {
                // The dialog callback starts the add-and-reparent work without awaiting it, so the
                // modal dialog returns before the work finishes.
                AsyncHelpers.IgnoreAwait(ComponentEditorViewModelHelpers.AddNewComponentAndReparentEnvoysAsync(results, newEnvoysToReparent, site));
            }).ShowModal(site.RootEditSite.ActiveDocumentEditor);
        }

        private static bool CanAddNewComponentFromItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var envoy in (IEnumerable<Envoy>)parameter.Parameter)
            {
                //  If any of the envoys are under the target "Null", this means they are in the Project Explorer, unassociated with any component.
                //  This means we need to allow the user to add the envoy to the preferred component. We do this by looking for the preferred envoy.
                Envoy envoyOrPreferredEnvoy = envoy.IsUnderNullTarget() ? envoy.TryGetPreferredEnvoy() : envoy;
                // Every item must be owned directly by the default component and must be
                // reparentable now. One failing item disables the whole command, and an empty
                // selection enables it.
                if (!envoyOrPreferredEnvoy.IsEnvoyOwnedDirectlyByDefaultComponent())
                {
                    return false;
                }

                if (envoyOrPreferredEnvoy.EnvoyCanCurrentlyBeReparentedInComponent() != CanReparentIntoComponent.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Handle a call to set the build output path for a component
        /// </summary>
        /// <param name="parameter">the parameter - must be a string command parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetBuildOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
        }

        private static bool CanSetBuildOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var component = (parameter.Parameter as ComponentEditorViewModel)?.ComponentDefinition;

            // The text is cleared on every false path so a stale path from a previous component is
            // not left showing.
            if (component == null || !component.Rooted || component.IsDocumentLocked())
            {
                TextCommandParameter.SetText(parameter, string.Empty);
                return false;
            }

            IReadOnlySymbolTable symbolTable = component.ReferencingEnvoy.ComputeSymbolTable();
            // The folder comes from the referencing envoy's "DiskPath" symbol. A missing or empty
            // path clears the text and disables the command.
            if (symbolTable.ContainsSymbol("DiskPath") && !string.IsNullOrEmpty(symbolTable["DiskPath"].Value))
            {
                // This is the directory that holds the component file, not the build output
                // folder. For example, a DiskPath of C:\p\A.x shows C:\p.
                TextCommandParameter.SetText(parameter, LongPath.GetDirectoryName(symbolTable["DiskPath"].Value));
            }
            else
            {
                TextCommandParameter.SetText(parameter, string.Empty);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handle a call to locate the build directory of a component in explorer.
        /// </summary>
        /// <param name="parameter">the parameter.</param>
        /// <param name="host">the composition host.</param>
        /// <param name="site">The current document edit site.</param>
        private static void HandleLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var configurationReference = ((ComponentEditorViewModel)parameter.Parameter).ActiveComponentConfigurationReference;
            if (configurationReference == null)
            {
                return;
            }

            // The folder may not exist yet, for example before the first build, so the user gets a
            // message instead of an Explorer window.
            var outputDirectory = ComponentExtensions.GetOutputDirectory(configurationReference.Configuration);
            if (LongPathDirectory.Exists(outputDirectory))
            {
                // Process.Start with a directory path opens it through the shell, which shows the
                // folder in Explorer.
                Process.Start(outputDirectory);
            }
            else
            {
                NIMessageBox.Show(LocalizedStrings.BuildOutputDirectoryDoesNotExist);
            }
        }

        private static bool CanLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled only for subtypes that implement IBuildableComponentSubtype; any null along
            // the chain disables it.
            return (parameter.Parameter as ComponentEditorViewModel)?.ActiveComponentConfigurationReference?.Configuration?.ComponentSubtype is IBuildableComponentSubtype;
        }

        /// <summary>
        /// Adds the commands to the command presentation context for the major, minor, build, and revision properties of a ViewModel.
        /// The ViewModel either has the Distribution type or the SourceModel Component Type.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <param name="viewModel">The viewmodel to retrieve the document type for the properties.</param>
        public static void AddVersionCommands(ICommandPresentationContext context, ElementViewModel viewModel)
        {
            // The order of the Add calls must match the ChildrenDefinition order of the grid: the
            // label, then major, minor, build and revision boxes, then their four labels.
            using (context.AddGroup(UserVersionGroup, GridLayoutFactoryForComponentVersion))
            {
                // the label
                context.Add(new ShellCommandInstance(VersionLabelCommand),
                    new StaticTextFactory()
                    {
                        CreateLabel = false,
                        TextAlignment = TextAlignment.Left
                    });

                ShellCommandInstance major = new ShellCommandInstance(UserMajorVersionCommand);
                major.SetParameter(viewModel);
                context.Add(major, _versionTextBoxFactory);

                ShellCommandInstance minor = new ShellCommandInstance(UserMinorVersionCommand);
                minor.SetParameter(viewModel);
                context.Add(minor, _versionTextBoxFactory);

                ShellCommandInstance build = new ShellCommandInstance(UserBuildVersionCommand);
                build.SetParameter(viewModel);
                context.Add(build, _versionTextBoxFactory);

                ShellCommandInstance revision = new ShellCommandInstance(UserRevisionVersionCommand);
                revision.SetParameter(viewModel);
                context.Add(revision, _versionTextBoxFactory);

                context.Add(new ShellCommandInstance(MajorVersionLabelCommand), _versionLabelStaticTextFactory);
                context.Add(new ShellCommandInstance(MinorVersionLabelCommand), _versionLabelStaticTextFactory);
                context.Add(new ShellCommandInstance(BuildVersionLabelCommand), _versionLabelStaticTextFactory);
                context.Add(new ShellCommandInstance(RevisionVersionLabelCommand), _versionLabelStaticTextFactory);
            }

            // Components and distributions each use their own auto-increment command; the checkbox
            // is placed after the version grid, outside it.
            var instance = new ShellCommandInstance(viewModel is ComponentViewModel ? AutoIncrementOnBuildCommand : DistributionCommands.DistributionAutoIncrementOnBuildCommand);
            instance.SetParameter(viewModel);
            context.Add(instance, CheckBoxFactory.ForConfigurationPane);
        }

        #region Version Commands

        /// <summary>
        /// Gets the grid layout factory that layouts the user version intent.
        /// </summary>
        /// <remarks>
        /// The layout of the user version intent is optimized for it's specified application, where the
        /// major minor build revision are preceded by a label and then in a TextBoxFactory with specific height/width settings
        /// in the left column of the property grid. The text box fields are translatable and will
        /// organize themselves accordingly.
        /// </remarks>
        public static ICommandVisualLayoutFactory GridLayoutFactoryForComponentVersion => _forComponentVersionInstance.Value;

        /// <summary>
        /// Gets the grid layout factory that layouts component subtype in the Header
        /// </summary>
        /// <remarks>
        /// The layout of the framework intent.
        /// specific height/width settings.
        /// organize themselves accordingly.
        /// </remarks>
        public static ICommandVisualLayoutFactory GridLayoutFactoryForComponentSubTypeInHeader => _forComponentSubTypeInHeaderInstance.Value;

        /// <summary>
        /// Sets the major version of a component / distribution
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetMajorVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetVersionHelper(parameter, (oldVersion, newVersion) => new Version(newVersion, oldVersion.Minor, oldVersion.Build, oldVersion.Revision));
        }

        /// <summary>
        /// Checks to see if we can set the major version
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if the parameter is a ComponentViewModel, false otherwise</returns>
        private static bool CanSetMajorVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The segment is written with the invariant culture so the digits do not pick up
            // locale-specific formatting.
            return CanSetVersionHelper(parameter, version => version.Major.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the minor version of a component
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetMinorVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetVersionHelper(parameter, (oldVersion, newVersion) => new Version(oldVersion.Major, newVersion, oldVersion.Build, oldVersion.Revision));
        }

        /// <summary>
        /// Checks to see if we can set the minor version
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if the parameter is a ComponentViewModel, false otherwise</returns>
        private static bool CanSetMinorVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetVersionHelper(parameter, version => version.Minor.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the build version of a component
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetBuildVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetVersionHelper(parameter, (oldVersion, newVersion) => new Version(oldVersion.Major, oldVersion.Minor, newVersion, oldVersion.Revision));
        }

        /// <summary>
        /// Checks to see if we can set the build version
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if the parameter is a ComponentViewModel, false otherwise</returns>
        private static bool CanSetBuildVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetVersionHelper(parameter, version => version.Build.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the revision version of a component
        /// </summary>
        /// <param name="parameter">the parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        private static void HandleSetRevisionVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetVersionHelper(parameter, (oldVersion, newVersion) => new Version(oldVersion.Major, oldVersion.Minor, oldVersion.Build, newVersion));
        }

        /// <summary>
        /// Checks to see if we can set the revision version
        /// </summary>
        /// <param name="parameter">The parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The current document edit site</param>
        /// <returns>true if the parameter is a ComponentViewModel, false otherwise</returns>
        private static bool CanSetRevisionVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetVersionHelper(parameter, version => version.Revision.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the version of the given ICommandParameter
        /// </summary>
        /// <param name="parameter">the parameter used by the setter.</param>
        /// <param name="versionSegmentCallback">The version segment callback.</param>
        /// <returns>
        ///   <c>true</c> if [can set version helper] [the specified parameter]; otherwise, <c>false</c>.
        /// </returns>
        private static bool CanSetVersionHelper(ICommandParameter parameter, Func<Version, string> versionSegmentCallback)
        {
            var componentViewModel = parameter?.Parameter as ComponentViewModel;
            if (componentViewModel != null)
            {
                // CanExecute also pushes the current segment into the text box, so the box shows
                // the model's value every time the command state is queried.
                TextCommandParameter.SetText(parameter, versionSegmentCallback(componentViewModel.UserVersion));

                return !componentViewModel.IsDocumentLocked();
            }

            var distributionViewModel = parameter?.Parameter as DistributionViewModel;
            if (distributionViewModel != null)
            {
                // A locked distribution returns before its text is set, while a locked component
                // still shows its value but is disabled.
                if (distributionViewModel.DocumentPermissions.AnyLackPermission(EnvoyPermissions.Modify))
                {
                    return false;
                }

                TextCommandParameter.SetText(parameter, versionSegmentCallback(distributionViewModel.Version));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Given a ICommandParameter, this function will set the version, using a callback from the CanSetVersionHelper that breaks out version to digits.
        /// </summary>
        /// <param name="parameter">the composition host.</param>
        /// <param name="versionConstructionCallback">The version construction callback.</param>
        private static void SetVersionHelper(ICommandParameter parameter, Func<Version, int, Version> versionConstructionCallback)
        {
            //  Null versions are ok, as they can be initialized by calling the variable ComponentViewModel version property.
            ElementViewModel viewModel = (ElementViewModel)parameter?.Parameter;
            // The old version is read before parsing so the callback can copy the three segments
            // that are not being edited into the new Version.
            Version oldVersion = GetComponentOrDistributionViewModelVersion(viewModel);
            int newVersion;
            string newVersionString = TextCommandParameter.GetText(parameter);
            if (int.TryParse(newVersionString, out newVersion) && newVersion >= 0)
            {
                SetComponentOrDistributionViewModelVersion(versionConstructionCallback, viewModel, oldVersion, newVersion);
            }
            else
            {
                NIMessageBox.Show(LocalizedStrings.Commands_FailedToSetVersionMessage);
            }
        }

        private static void SetComponentOrDistributionViewModelVersion(Func<Version, int, Version> versionConstructionCallback, ElementViewModel viewModel, Version oldVersion, int newVersion)
        {
            // Any view model that is not a ComponentViewModel is cast to DistributionViewModel, so
            // only these two types may be passed.
            if (viewModel is ComponentViewModel)
            {
                (viewModel as ComponentViewModel).UserVersion = versionConstructionCallback(oldVersion, newVersion);
            }
            else
            {
                ((DistributionViewModel)viewModel).Version = versionConstructionCallback(oldVersion, newVersion);
            }
        }

        private static Version GetComponentOrDistributionViewModelVersion(ElementViewModel viewModel)
        {
            if (viewModel is ComponentViewModel)
            {
                return (viewModel as ComponentViewModel).UserVersion;
            }

            // A null view model gives a null version here rather than throwing.
            return ((DistributionViewModel)viewModel)?.Version;
        }
        #endregion

        private static bool CanSetVersionLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The label commands never use the parameter; they always set fixed localized text and
            // stay enabled.
            TextCommandParameter.SetText(parameter, LocalizedStrings.DistributionDocument_DistributionVersionCommand);
            return true;
        }

        private static bool CanSetMajorVersionHelperLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.Commands_MajorHelperCommand);
            return true;
        }

        private static bool CanSetMinorVersionHelperLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.Commands_MinorHelperCommand);
            return true;
        }

        private static bool CanSetBuildVersionHelperLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.Commands_BuildHelperCommand);
            return true;
        }

        private static bool CanSetRevisionVersionHelperLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.Commands_RevisionHelperCommand);
            return true;
        }

        private static bool CanSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var componentViewModel = parameter.Parameter as ComponentViewModel;
            if (componentViewModel != null)
            {
                parameter.SetChecked(componentViewModel.AutoIncrementOnBuild);

                // The checkbox mirrors AutoIncrementOnBuild even when locked; only toggling is
                // disabled.
                return !componentViewModel.IsDocumentLocked();
            }

            return false;
        }

        private static void HandleSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((ComponentViewModel)parameter?.Parameter).AutoIncrementOnBuild = parameter.IsCheckedOrDefault(false);
        }

        private static void HandleSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter?.Parameter as ComponentViewModel).Description = TextCommandParameter.GetText(parameter);
        }

        private static bool CanSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentViewModel componentViewModel = parameter?.Parameter as ComponentViewModel;
            if (componentViewModel != null)
            {
                TextCommandParameter.SetText(parameter, componentViewModel.Description);

                return !componentViewModel.IsDocumentLocked();
            }

            return false;
        }

        private static bool PaletteFileNameLabelCanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Envoy paletteEnvoy = parameter.Parameter as Envoy;
            if (paletteEnvoy != null)
            {
                // The format uses the invariant culture while the format string itself comes from
                // the localized resources.
                string display = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.PaletteFileNameLabel, paletteEnvoy.Name.Last);
                TextCommandParameter.SetText(parameter, display);

                return true;
            }

            return false;
        }
        
        private static bool CanEditPaletteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentDocument doc = site?.ActiveDocument as ComponentDocument;
            if (doc != null)
            {
                if (doc.IsDocumentLocked())
                {
                    return false;
                }

                Envoy paletteEnvoy = parameter.Parameter as Envoy;
                if (paletteEnvoy != null)
                {
                    return paletteEnvoy.IsValidState();
                }
            }

            return false;
        }

        private static void HandleEditPaletteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var palette = (Envoy)parameter.Parameter;
            if (palette != null)
            {
                // SingleActiveInstance is set so an editor that is already open is activated.
                var editInfo = new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.SingleActiveInstance };
                palette.Edit(editInfo);
            }
        }

        private static bool CanRemovePaletteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentConfigurationViewModel configuration = ComponentCommandUtilities.GetActiveConfiguration(site);
            Envoy paletteEnvoy = parameter.Parameter as Envoy;

            // Requires a palette envoy, an active configuration, an unlocked document and a
            // palette in a valid state.
            return paletteEnvoy != null && configuration != null && !configuration.ComponentViewModel.IsDocumentLocked() && paletteEnvoy.IsValidState();
        }

        private static bool CanCreateSourceModelPalette(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The active document must be an unlocked component document and the parameter a
            // configuration view model.
            ComponentDocument activeDocument = site.ActiveDocument as ComponentDocument;
            if (activeDocument != null)
            {
                if (activeDocument.IsDocumentLocked())
                {
                    return false;
                }

                if (parameter.Parameter is ComponentConfigurationViewModel)
                {
                    return true;
                }
            }

            return false;
        }

        private static void HandleRemovePaletteFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentConfigurationViewModel configurationViewModel = ComponentCommandUtilities.GetActiveConfiguration(site);
            var paletteEnvoy = (Envoy)parameter.Parameter;
            // The palette is removed only after the user answers Yes, and the commands are
            // refreshed so the palette group can hide.
            if (NIMessageBox.Show(
                    LocalizedStrings.ComponentDocument_DeletePalettePrompt,
                    LocalizedStrings.ComponentDocument_DeletePalettePromptTitle,
                    NIMessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                configurationViewModel.RemoveAssociatedPalette(paletteEnvoy);
                site.RefreshCommandContent();
            }
        }

        private static void HandleCreateSourceModelPalette(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var configurationViewModel = (ComponentConfigurationViewModel)parameter.Parameter;
            var component = configurationViewModel?.ComponentViewModel?.ComponentDefinition;
            if (component == null)
            {
                return;
            }

            var palettePath = GetStorageManagerForComponentDefinition(component);
            // The configuration name can become part of the palette file name, so it must be valid
            // as a file or folder name before the dialog opens.
            if (palettePath.ValidateFileOrFolderName(configurationViewModel.ConfigurationName) != StoragePathValidationResult.Valid)
            {
                NIMessageBox.Show(LocalizedStrings.ComponentDocument_InvalidCharsInConfiguration);
                return;
            }

            var createPaletteOptionsDialog = new CreatePaletteFileOptionsDialog(new CreatePaletteFileOptionsDialogViewModel(host, component));

            createPaletteOptionsDialog.ShowModal(site.RootEditSite.ActiveDocumentEditor);
            
            var paletteOptionsDialogResult = createPaletteOptionsDialog.PaletteOptionsDialogResult;
            // Nothing is created if the dialog was cancelled or no palette identifier was given.
            if (paletteOptionsDialogResult.Canceled || string.IsNullOrEmpty(paletteOptionsDialogResult.PaletteIdentifier))
            {
                return;
            }

            // Creation runs without being awaited, so the refresh below can happen before the
            // palette has been associated.
            AsyncHelpers.IgnoreAwait(DoCreateSourceModelPaletteFileAsync(host, component, configurationViewModel, paletteOptionsDialogResult));
            site.RefreshCommandContent();
        }

        private static async Task DoCreateSourceModelPaletteFileAsync(ICompositionHost host, ComponentDefinition componentDefinition, ComponentConfigurationViewModel configurationViewModel, CreatePaletteFileOptionsDialogResult dialogResult)
        {
            string fileName = LongPath.GetFileNameWithoutExtension(componentDefinition.Name.Last);
            // With multiple configurations enabled, the configuration name is appended. For
            // example, component Foo.x with configuration Debug gives Foo_Debug.gpal, and
            // otherwise Foo.gpal.
            fileName += ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled ? "_" + configurationViewModel.ConfigurationName : string.Empty;
            fileName += ".gpal";

            var fileQualifiedName = new QualifiedName(fileName);
            var palettefileTypeAndInfo = GetPaletteFileTypeAndInfo(host);
            Envoy rootNamespace = componentDefinition.RootNamespace;
            ComponentConfigurationReference reference = ComponentExtensions.GetOrCreateDefaultComponentConfigurationReference(componentDefinition);

            // NameUniqueness.Envoy is passed with the file name when the new palette envoy is
            // created.
            var createInfo = EnvoyCreateInfo.CreateForNew(palettefileTypeAndInfo.Metadata.ModelDefinitionType, fileQualifiedName, NameUniqueness.Envoy);
            var paletteCreateInfo = new PaletteCreateInfo(dialogResult.PaletteIdentifier, dialogResult.PaletteDefinitionBindingKeywords);
            createInfo.AttachService(paletteCreateInfo);

            ILockedSourceFile paletteLockedSourceFile = null;
            try
            {
                PaletteDocument doc;
                // Adding the file, opening its editor and associating it with the configuration
                // are all committed in one transaction.
                using (var transaction = rootNamespace.TransactionManager.BeginTransaction("Create source model palette file"))
                {
                    paletteLockedSourceFile = reference.AddNewFile(palettefileTypeAndInfo.Value, rootNamespace, createInfo);
                    var documentManager = host.GetSharedExportedValue<IDocumentManager>();
                    doc = (PaletteDocument)documentManager.BindDocument(paletteLockedSourceFile.Envoy);
                    var editInfo = new EditDocumentInfo { FocusMode = ActivationFocusMode.DockVisible };
                    documentManager.EditDocument(doc, editInfo);
                    configurationViewModel.ComponentConfiguration.AddAssociatedPalette(doc.Definition.ReferencingEnvoy);
                    transaction.Commit();
                }

                // Component members are added to the palette after the commit, outside the
                // transaction.
                await PaletteEditorHelpers.AddComponentMembersToSourceModelPaletteFileAsync(doc.Definition, componentDefinition.ReferencingEnvoy, dialogResult.SelectedPaletteTypeIdentifier);
            }
            finally
            {
                (paletteLockedSourceFile as IDisposable)?.Dispose();
            }
        }

        private static Lazy<IFileType, IFileTypeInfo> GetPaletteFileTypeAndInfo(ICompositionHost host)
        {
            var sourceModelFileTypeManager = host.GetSharedExportedValue<IFileTypeManager>();
            // The palette file type is looked up by its ".gpal" extension, the same extension used
            // in the file name.
            return sourceModelFileTypeManager.GetFileTypeAndInfoForExtension(".gpal");
        }

        private static IStorageManager GetStorageManagerForComponentDefinition(ComponentDefinition componentDefinition)
        {
            return componentDefinition.ReferencingEnvoy.GetStorageManager();
        }

        private static void HandleSwitchComponentSubType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;

            // The choice parameter wraps an inner command parameter, and that inner parameter
            // carries the configuration view model.
            var configurationViewModel = (ComponentConfigurationViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            configurationViewModel.ComponentSubtype = (IComponentSubtype)choiceParameter.Chosen;
            // Changing the subtype changes which commands apply, so the command content is
            // rebuilt.
            site.RefreshCommandContent();
        }

        private static bool CanSwitchComponentSubType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;

            if (choiceParameter != null && choiceParameter.Parameter != null)
            {
                var configurationViewModel = ((ICommandParameter)choiceParameter.Parameter).Parameter as ComponentConfigurationViewModel;
                if (configurationViewModel == null)
                {
                    return false;
                }

                var currentComponentSubtype = configurationViewModel?.ComponentSubtype;
                var currentChoices = choiceParameter.Choices;
                if (configurationViewModel != null && currentComponentSubtype != null)
                {
                    // Set our current to be the choice.
                    choiceParameter.Chosen = currentComponentSubtype;
                    // Subtypes are compared by XmlName, not by reference. A current subtype
                    // missing from the list is appended so the combo box can still show it as
                    // chosen.
                    if (!currentChoices.Any(choice => IsSameComponentSubtype(choice, currentComponentSubtype)))
                    {
                        var currentComponentSubtypeChoice = new ChoiceCommandParameterChoice(currentComponentSubtype, PlatformImage.NullImage, currentComponentSubtype.DisplayName);
                        choiceParameter.Choices = currentChoices.Append(currentComponentSubtypeChoice);
                    }

                    // With only one choice there is nothing to switch to, so the command is
                    // disabled.
                    if (choiceParameter.Choices.Count() > 1)
                    {
                        return !configurationViewModel.ComponentViewModel.IsDocumentLocked();
                    }
                }
            }

            return false;
        }

        private static bool IsSameComponentSubtype(ChoiceCommandParameterChoice choice, IComponentSubtype currentComponentSubtype)
        {
            var choiceValue = choice.Value as IComponentSubtype;
            return choiceValue != null && choiceValue.XmlName == currentComponentSubtype.XmlName;
        }

        private static void HandleDuplicateConfig(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var configuration = (ComponentViewModel)parameter.Parameter;
            configuration.DuplicateActiveComponentConfiguration();
        }

        private static bool CanAddNewComponentConfiguration(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Duplicating and adding configurations both need a rooted, unlocked definition.
            var componentViewModel = parameter.Parameter as ComponentViewModel;
            return componentViewModel?.ComponentDefinition != null &&
                componentViewModel.ComponentDefinition.Rooted &&
                !componentViewModel.ComponentDefinition.IsDocumentLocked();
        }

        private static void HandleAddNewComponentConfiguration(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var componentViewModel = (ComponentViewModel)parameter.Parameter;
            componentViewModel.AddNewComponentConfiguration();
        }

        private static void HandleRemoveComponentConfiguration(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var component = (ComponentViewModel)parameter.Parameter;
            component.RemoveComponentConfigurations(selection.OfType<ComponentConfigurationViewModel>());
        }

        /// <summary>
        /// Check to see if we can remove the selected component configurations.
        /// </summary>
        /// <param name="parameter">the command parameter</param>
        /// <param name="selection">The selection</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">The site</param>
        /// <returns><code>true</code> if we can remove the selected configurations, otherwise <code>false</code></returns>
        private static bool CanRemoveComponentConfiguration(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Stays false for a non-component parameter or an unrooted definition.
            bool value = false;

            var componentViewModel = parameter.Parameter as ComponentViewModel;
            // ComponentDefinition is used here without a null check.
            if (componentViewModel != null && componentViewModel.ComponentDefinition.Rooted)
            {
                //  We don't allow removing the last configuration, as Component Definitions must have at least 1.
                if (componentViewModel.ConfigurationViewModels.HasExactly(1))
                {
                    return false;
                }

                if (componentViewModel.IsDocumentLocked())
                {
                    return false;
                }


                // While the toggle is off, no selected configuration may be referenced by any
                // build specification. An empty selection passes All and gives true.
                if (!ComponentEditorFeatureToggles.IsDeleteActiveConfigurationsEnabled)
                {
                    value = selection.OfType<ComponentConfigurationViewModel>().All(config => !IsActiveOnAnyBuildSpecification(config));
                }
                else
                {
                    // While the toggle is on, any selected configuration can be removed, but the
                    // selection must contain at least one.
                    value = selection.OfType<ComponentConfigurationViewModel>().Any();
                }
            }

            return value;
        }

        /// <summary>
        /// Command handler for adding a new library to the project.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        private static void OnAddNewLibraryDialogCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OnAddNewLibraryDialogCommandAsync(host, site));
        }

        private static async Task OnAddNewLibraryDialogCommandAsync(ICompositionHost host, DocumentEditSite site)
        {
            // The project must exist before the dialog opens so the new component has a project to
            // go into.
            await CreateNewProjectIfNecessaryAsync(host);

            var options = new AddNewComponentDialogOptions
            {
                CreationMode = AddNewComponentDialogCreationMode.CreateLibrary,
                SelectedTargetReadOnly = false,
                ShowIncludeDependencies = false,
                DefaultComponentName = LocalizedStrings.ComponentBaseType_Library,
                DefaultRootNamespace = LocalizedStrings.ComponentBaseType_Library
            };

            // The dialog callback adds the component once the user confirms.
            new AddNewComponentDialog(host, options, ComponentEditorViewModelHelpers.AddNewComponent).ShowModal(site.RootEditSite.ActiveDocumentEditor);
        }

        private static Task CreateNewProjectIfNecessaryAsync(ICompositionHost host)
        {
            IDocumentManager documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // Library and application creation need a real project, so a new default project is
            // created when the active one is the default placeholder.
            return documentManager.ActiveProject.IsDefault
                ? documentManager.NewProjectAsync(ProjectCreateInfo.Default)
                : AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Return true if a new namespace can be added, false otherwise.
        /// </summary>
        /// <param name="parameter">the command parameter</param>
        /// <param name="host">The secondary host</param>
        /// <param name="site">The document edit site</param>
        /// <returns>true if we can add a sub-namespace based on the current selection, false otherwise</returns>
        internal static bool CanAddContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentDocument document = site?.ActiveDocument as ComponentDocument;
            ComponentViewModel component = document?.ComponentViewModel;
            ComponentDefinition definition = component?.ComponentDefinition;
            // Adding content needs an unlocked component document in the active site.
            if (definition == null || definition.IsDocumentLocked())
            {
                return false;
            }

            return IsSingleRowOrNoRowSelected(component.ComponentSourceTableViewModel);
        }

        private static bool IsSingleRowOrNoRowSelected(ComponentSourceTableViewModel sourceTableViewModel)
        {
            if (sourceTableViewModel != null)
            {
                int selectedRowCount = sourceTableViewModel.SelectedRowCount;

                // Only the 1 row selected or no rows is allowed
                return selectedRowCount == 1 || selectedRowCount == 0;
            }

            return false;
        }

        internal static void HandleAddNamespace(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentDocument document = site.ActiveDocument as ComponentDocument;
            if (document != null)
            {
                ComponentDefinition definition = document.ComponentDefinition;
                Envoy namespaceEnvoy = ComponentViewModelHelpers.GetNamespaceToAddToBasedOnSelectedItems(document.GetComponentSourceTableRowViewModels(false), definition);

                Envoy newNamespace;
                // The namespace is committed first, so its row exists in the sources table before
                // it is looked up below.
                using (var transaction = definition.TransactionManager.BeginTransaction("Add sub-namespace"))
                {
                    newNamespace = ComponentExtensions.AddNewNamespace(definition, LocalizedStrings.ComponentDocument_DefaultNamespaceName, namespaceEnvoy);
                    transaction.Commit();
                }

                var sourcesTableViewModel = document.ComponentViewModel.ComponentSourceTableViewModel;
                var rowWithNamespaceToRename = sourcesTableViewModel.GetRowViewModelForEnvoy(newNamespace);
                // The parent row is expanded so the new namespace is visible before in-place
                // editing starts.
                sourcesTableViewModel.ExpandRow(rowWithNamespaceToRename.GetTreebleRowIndex());
                // PromptForRename is turned off because the tree cell is put straight into edit
                // mode on the next line.
                rowWithNamespaceToRename.ComponentItemRowContent.PromptForRename = false;

                rowWithNamespaceToRename.EditTreeColumnCellForRow(site);
            }
        }

        internal static void HandleImportFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentDocument document = site.ActiveDocument as ComponentDocument;
            ComponentViewModel componentViewModel = document.ComponentViewModel;
            // Passing true here and false in HandleAddNamespace changes which rows are read to
            // pick the target namespace.
            Envoy namespaceEnvoy = ComponentViewModelHelpers.GetNamespaceToAddToBasedOnSelectedItems(document.GetComponentSourceTableRowViewModels(true), componentViewModel.ComponentDefinition);

            // When no target namespace is found, nothing is imported.
            if (namespaceEnvoy != null)
            {
                AsyncHelpers.IgnoreAwait(ComponentCommandUtilities.BrowseAndAddFileReferencesAsync(componentViewModel.ComponentDefinition, namespaceEnvoy, site));
            }
        }

        internal static bool CanImportFiles(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComponentDocument document = site.ActiveDocument as ComponentDocument;
            ComponentViewModel componentViewModel = document?.ComponentViewModel;

            if (componentViewModel != null)
            {
                if (!ComponentCommandUtilities.CanImportFiles(componentViewModel.ComponentDefinition))
                {
                    return false;
                }

                return IsSingleRowOrNoRowSelected(componentViewModel.ComponentSourceTableViewModel);
            }

            return false;
        }

        private static bool CanAddNewApplication(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Applications can be created only when at least one application subtype is
            // registered.
            if (ComponentSubtypeHelpers.GetComponentSubtypes(host, ComponentType.Application).Any())
            {
                return true;
            }

            return false;
        }

        private static void OnAddNewApplicationDialogCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OnAddNewApplicationDialogCommandAsync(host, site));
        }

        private static async Task OnAddNewApplicationDialogCommandAsync(ICompositionHost host, DocumentEditSite site)
        {
            await CreateNewProjectIfNecessaryAsync(host);

            var options = new AddNewComponentDialogOptions
            {
                CreationMode = AddNewComponentDialogCreationMode.CreateApplication,
                SelectedTargetReadOnly = false,
                ShowIncludeDependencies = false,
                DefaultComponentName = LocalizedStrings.ComponentBaseType_Application,
                DefaultRootNamespace = LocalizedStrings.ComponentBaseType_Application
            };

            new AddNewComponentDialog(host, options, ComponentEditorViewModelHelpers.AddNewComponent).ShowModal(site.RootEditSite.ActiveDocumentEditor);
        }

        /// <summary>
        /// Checks if configurationViewModel is active on any of the build specifications.
        /// </summary>
        /// <param name="configurationViewModel">The configuration view model to check.</param>
        /// <returns><code>true</code> if <paramref name="configurationViewModel"/> is on any build specifications, otherwise <code>false</code>.</returns>
        private static bool IsActiveOnAnyBuildSpecification(this ComponentConfigurationViewModel configurationViewModel)
        {
            // Any configuration reference counts as use by a build specification.
            return ComponentExtensions.GetAllComponentConfigurationReferences(configurationViewModel.ComponentConfiguration).Any();
        }
    }
}
