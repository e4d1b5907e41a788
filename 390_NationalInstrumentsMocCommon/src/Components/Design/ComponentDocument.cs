/*
 * Presents a component definition as an editable shell document: it supplies the document's
 * display name, icons, toolbar settings and two default editors, one for the component diagram and
 * one for the icon template, and builds configuration pane, toolbar and menu command content on
 * request. Most members read through Definition, cast to ComponentDefinition, and through the view
 * model of the first open ComponentDocumentEditControl, so several of them return null until that
 * editor exists. CreateCommandContentForDocument is the single entry point that calls the private
 * Add helpers in sequence, once it has checked that the definition is rooted and that the view
 * models exist. Feature toggles decide whether the subtype header, palette content and compile
 * symbol content appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Document for editing a <see cref="ComponentDefinition"/>.
    /// </summary>
    [Export(typeof(SourceFileDocument)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class ComponentDocument : SourceFileDocument, IProvideOverlayHelp
    {
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of ComponentDocument.
        /// </summary>
        public ComponentDocument()
        {
        }
        #endregion
        
        #region Overrides
        /// <summary>
        /// Gets availability of EditorSwitcher.
        /// </summary>
        public override EditorSwitcherVisibility EditorSwitcherVisibility
        {
            // The editor switcher is never shown for this document type.
            get { return EditorSwitcherVisibility.None; }
        }

        /// <summary>
        /// Gets the user friendly name of the ComponentDefinition.
        /// </summary>
        public override string DocumentTypeName
        {
            // Returns null while no component definition is attached; otherwise the display name
            // comes from the component type alone, not from the file name.
            get { return ComponentDefinition == null ? null : ComponentTypeExtensions.GetComponentDisplayName(ComponentDefinition.ComponentType); }
        }

        /// <summary>
        /// Gets the ComponentDefinition this ComponentDocument is presenting.
        /// </summary>
        public ComponentDefinition ComponentDefinition
        {
            // A direct cast, so a Definition of any other type throws InvalidCastException, while
            // a null Definition passes through as null.
            get { return (ComponentDefinition)Definition; }
        }
        /// <summary>
        /// Gets the view model for the active Edit Control.
        /// </summary>
        public ComponentEditorViewModel ComponentEditorViewModel
        {
            // Only the first ComponentDocumentEditControl among Editors is used, and the icon
            // template editor is ignored; the result is null when no diagram editor is open.
            get { return Editors.OfType<ComponentDocumentEditControl>().FirstOrDefault()?.ViewModel; } 
        }

        /// <summary>
        /// Gets the view model for the editor's active context.
        /// </summary>
        public ComponentViewModel ComponentViewModel
        {
            get
            {
                // Null propagates from a missing editor view model, so callers must null-check or
                // rely on the guard in CreateCommandContentForDocument.
                return ComponentEditorViewModel?.ComponentViewModel;
            }
        }

        /// <summary>
        /// Gets the small icon representing this document.
        /// </summary>
        public override PlatformImage SmallDocumentIcon
        {
            get
            {
                // A missing envoy becomes an empty path, so the check below falls back to the base
                // icon; a null or empty path from the provider falls back the same way.
                var envoy = Definition?.ReferencingEnvoy;
                var resource = envoy is null ? string.Empty : ComponentIconPathProvider.GetSmallComponentIconResourcePath(envoy);
                if (!string.IsNullOrEmpty(resource))
                {
                    return ResourceHelpers.LoadImage(typeof(ComponentDocument), resource);
                }
                return base.SmallDocumentIcon;
            }
        }

        /// <summary>
        /// Gets the large icon representing this document.
        /// </summary>
        public override PlatformImage LargeDocumentIcon
        {
            get
            {
                // Mirrors the small icon logic, using the large icon resource path and the base
                // large icon as the fallback.
                var envoy = Definition?.ReferencingEnvoy;
                var resource = envoy is null ? string.Empty : ComponentIconPathProvider.GetLargeComponentIconResourcePath(envoy);
                if (!string.IsNullOrEmpty(resource))
                {
                    return ResourceHelpers.LoadImage(typeof(ComponentDocument), resource);
                }
                return base.LargeDocumentIcon;
            }
        }
        
        /// <summary>
        /// Returns an enumeration of IDocumentEditControlInfo for the default edit controls for this document.
        /// Supply default edit controls by overriding this method instead of the property to ensure you are not
        /// opening the same document twice.
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // This is an iterator, so Definition is read only when the sequence is enumerated, not
            // when the method is called.
            NationalInstruments.SourceModel.Element file = Definition.File;

            // The first yielded editor is the component diagram, whose title formats the localized
            // diagram string with DocumentTypeName; it opens the document configuration pane by
            // default and uses the edit control's clipboard format.
            yield return new DocumentEditControlViewModelInfo<ComponentEditorViewModel, ComponentDocumentEditControl>("NI.ComponentEditor.ComponentDocumentEditor",
                                                                                   this,
                                                                                   file,
                                                                                   String.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_ComponentDiagram,
                                                                                                 DocumentTypeName),
                                                                                   String.Empty, String.Empty, String.Empty)
            {
                DefaultConfigurationPane = DocumentConfigurationPaneWindowType.WindowId,
                ClipboardDataFormat = ComponentDocumentEditControl.ClipboardDataFormat
            };

            // The second yielded editor edits the definition's icon model; the order of the yields
            // is the order in which the default editors are supplied.
            yield return IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, ComponentDefinition.Icon.Model);
        }

        /// <summary>
        /// Sets up which buttons should display on the tool bar
        /// </summary>
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            var viewModel = base.CreateToolBarViewModel();
            // The target selector is shown only when the host allows target configuration, and the
            // zoom control is always hidden.
            viewModel.ShowTargetSelector = Host.IsTargetConfigurationAllowed();
            viewModel.ShowZoomControl = false;

            return viewModel;
        }

        /// <summary>
        /// Creates command set for supported contributions.
        /// </summary>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);
            // Base contributions are always added first, and everything after needs a rooted
            // definition, an in-edit configuration and an editor view model, because helpers below
            // dereference ComponentViewModel, ComponentEditorViewModel and ComponentDefinition
            // without their own null checks.
            if (ComponentDefinition?.Rooted != true || ComponentViewModel?.InEditConfigurationViewModel == null || ComponentEditorViewModel == null)
            {
                return;
            }

            using (context.AddConfigurationPaneHeaderContent())
            {
                // The standard edit icon command is removed and replaced by the component icon
                // command, parameterized with this document, followed by the name, type and header
                // commands.
                context.Remove(DocumentCommands.EditIconCommand);
                context.AddConfigurationCustomHeaderContent(ComponentCommands.ComponentIconCommand.SetParameter(this),
                                                            DocumentCommands.EditDocumentNameCommand,
                                                            DocumentCommands.DocumentTypeCommand,
                                                            DocumentCommands.DocumentHeaderCommand);
            }
            // Only when multiple component configurations are disabled does the header get a grid
            // group of weight 1 that shows the component subtype as a title and a value.
            if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                using (context.AddConfigurationPaneHeaderContent())
                {
                    var expander = new ShellCommandInstance(ConfigurationPaneCommands.HeaderGroupCommand) { Weight = 1 };
                    using (context.AddGroup(expander, ComponentCommands.GridLayoutFactoryForComponentSubTypeInHeader))
                    {
                        // The placeholder carries the subtype command's title as plain text with
                        // no separate label, vertically centered beside the subtype value added
                        // next.
                        context.Add(ElementViewModel.BottomLabelPlaceholderCommand,
                                    new StaticTextFactory
                                    {
                                        Text = ComponentCommands.ComponentSubtypeCommand.LabelTitle,
                                        CreateLabel = false,
                                        TextVerticalAlignment = VerticalAlignment.Center
                                    });
                        context.Add(ComponentCommands.ComponentSubtypeCommand,
                                    new StaticTextFactory
                                    {
                                        CreateLabel = false,
                                        TextVerticalAlignment = VerticalAlignment.Center
                                    });
                    }
                }
            }

            // All the helpers below run inside one configuration pane content scope, so every
            // group they add lands in the pane body rather than the header.
            using (context.AddConfigurationPaneContent())
            {
                // Commands that will be displayed on the configuration pane under build group
                AddEasyAccessBuildCommandsToConfigurationPane(context);

                // Commands for adding support for User Owner Settings
                AddUserDetailsCommands(context);

                // Commands for adding build details to configuration
                AddComponentBuildGroupCommands(context);

                // Commands that will be displayed on the configuration pane for adding build details
                AddComponentBuildOutputIconCommand(context);

                // The protection checkbox is added only when the default configuration's subtype
                // is a library subtype; ComponentViewModel is non-null here because of the guard
                // at the top.
                if (ComponentViewModel.ComponentDefinition.DefaultConfiguration.ComponentSubtype is LibraryComponentSubtype)
                {
                    AddComponentProtectionCommand(context);
                }
                // Palette content and component-level compile symbol editing appear only in
                // single-configuration mode, and compile symbols additionally need both of their
                // toggles enabled.
                if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
                {
                    AddPaletteGroupCommands(context);

                    if (ComponentEditorFeatureToggles.IsConditionalCompileSymbolEditingEnabled &&
                        ComponentEditorFeatureToggles.IsComponentLevelConditionalCompileSymbolEditingEnabled)
                        ComponentViewModel.CompilerSymbolTable.AddConfigurationPaneContent(context);
                }
            }

            // Toolbar items are added only while the diagram editor is active, so the icon
            // template editor gets no component toolbar content.
            if (ActiveEditControl is ComponentDocumentEditControl)
            {
                AddDocumentToolbarContent(context);
            }

            // Menu content is added whenever the guard passes, regardless of which editor is
            // active.
            AddMenuContent(context);
        }

        /// <summary>
        /// Static because it uses no document state; it adds the edit icon template command and a
        /// separator at weight 0.41 under the Edit menu.
        /// </summary>
        static void AddMenuContent(ICommandPresentationContext context) 
        {
            using (ShellCommands.AddMenuContent(context)) 
            {
                context.Add(DocumentCommands.EditIconTemplateCommand);

                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) 
                {
                    Weight = 0.41,
                    MenuParent = MenuPathCommands.EditMenu
                });
            }
        }

        /// <summary>
        /// Fills the toolbar's left group with a drop-down of new item commands, an optional filter
        /// toggle and the locked indicator.
        /// </summary>
        void AddDocumentToolbarContent(ICommandPresentationContext context)
        {
            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The new item commands are computed for the current ComponentViewModel before
                    // the drop-down group is opened, and each one becomes an entry of that
                    // drop-down.
                    var newItemCommands = ComponentViewModelHelpers.GetNewItemButtonCommands(ComponentViewModel, MenuPathCommands.RootMenu);

                    var dropDownGroup = new ShellCommandInstance(ComponentCommands.AddNewComponentItemGroupCommand);
                    using (context.AddGroup(dropDownGroup, DropDownButtonLayoutFactory.ForToolBar))
                    {
                        foreach (var command in newItemCommands)
                            context.Add(command);
                    }

                    if (ComponentEditorFeatureToggles.IsToolBarFilterButtonEnabled)
                    {
                        // The filter toggle takes ComponentViewModel as its parameter and appears
                        // only when the toolbar filter toggle is enabled.
                        var filterCommand = new ShellCommandInstance(ComponentCommands.ApplyFilterCommand, ComponentViewModel);
                        context.Add(filterCommand, ToggleButtonFactory.ForToolBar);
                    }

                    // The locked indicator is parameterized with the editor view model and drawn
                    // without a mask.
                    context.Add(ComponentCommands.ComponentLockedIcon.Value.SetParameter(ComponentEditorViewModel), ShellToolBarButtonVisualFactory.NoMask);
                }
            }
        }

        /// <summary>
        /// Palette configuration content is built from the editor's in-edit configuration, not from
        /// the default configuration.
        /// </summary>
        void AddPaletteGroupCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.PaletteGroupCommand))
            {
                ComponentCommandUtilities.CreatePaletteConfigurationPaneContent(context, ComponentEditorViewModel.InEditConfigurationViewModel);
            }
        }

        /// <summary>
        /// Adds a single protection checkbox bound to ComponentViewModel inside its own group.
        /// </summary>
        void AddComponentProtectionCommand(ICommandPresentationContext context) 
        {
            using (context.AddGroup(ComponentCommands.ComponentProtectionGroupCommand))
            {
                var protectionConfigCommand = new ShellCommandInstance(ComponentCommands.ProtectionCommand);
                protectionConfigCommand.SetParameter(ComponentViewModel);
                context.Add(protectionConfigCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// The default group lays its buttons out in uniform columns with fixed margins; build
        /// appears only when the in-edit configuration is buildable on the current target and the
        /// type is not a library whose build the host blocks, while run and debug appear only for
        /// applications.
        /// </summary>
        private void AddEasyAccessBuildCommandsToConfigurationPane(ICommandPresentationContext context)
        {
            var uniformColumnLayoutFactory = new UniformColumnLayoutFactory()
                                             {
                                                 InnerGridMargin = new SMThickness(0, 10, 10, 10),
                                                 MarginForChildren = new SMThickness(10, 0, 0, 0)
                                             };
            using (var group = context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand, uniformColumnLayoutFactory))
            {
                // The group is created even when no definition is attached and then stays empty.
                if (ComponentDefinition != null)
                {
                    if ((BuildableComponentSubtypeIfBuildableOnCurrentTarget != null) && !ComponentDefinition.ComponentType.IsLibraryAndShouldBlockBuild(Host))
                    {
                        context.Add(BuildComponentCommand.ForRightRailDefaultGroup.SetParameter(ComponentEditorViewModel),
                                    ButtonFactory.ForConfigurationPane);
                    }

                    if (ComponentDefinition.ComponentType == ComponentType.Application)
                    {
                        context.Add(RunApplicationCommand.ForRightRailDefaultGroup.SetParameter(ComponentEditorViewModel),
                                    ButtonFactory.ForConfigurationPane);
                        context.Add(DebugApplicationCommand.ForRightRailDefaultGroup.SetParameter(ComponentEditorViewModel),
                                    ButtonFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there is no in-edit configuration or it cannot be built on the current
        /// target; the direct cast means a configuration reported as buildable must have a subtype
        /// implementing IBuildableComponentSubtype, or the getter throws.
        /// </summary>
        private IBuildableComponentSubtype BuildableComponentSubtypeIfBuildableOnCurrentTarget
        {
            get
            {
                var configuration = ComponentViewModel?.InEditConfigurationViewModel?.ComponentConfiguration;

                if ((configuration == null) || !configuration.IsBuildableOnCurrentTarget())
                    return null;
                
                return (IBuildableComponentSubtype)configuration.ComponentSubtype;
            }
        }

        /// <summary>
        /// Builds the user details group: two text boxes, the version commands and a three-line
        /// description, separated by separator items, all parameterized with ComponentViewModel.
        /// </summary>
        void AddUserDetailsCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.UserDetailsGroup))
            {
                var companyName = new ShellCommandInstance(ComponentCommands.CompanyNameCommand);
                companyName.SetParameter(ComponentViewModel);
                context.Add(companyName, TextBoxFactory.ForConfigurationPane);

                var productName = new ShellCommandInstance(ComponentCommands.ProductNameCommand);
                productName.SetParameter(ComponentViewModel);
                context.Add(productName, TextBoxFactory.ForConfigurationPane);
                
                context.Add(CommandHelpers.SeparatorItem);

                ComponentCommands.AddVersionCommands(context, ComponentViewModel);
                context.Add(CommandHelpers.SeparatorItem);

                var description = new ShellCommandInstance(ComponentCommands.DescriptionCommand);
                description.SetParameter(ComponentViewModel);
                context.Add(description, TextBoxFactory.ThreeLineTextBox);

                // The plugin library checkbox is shown only for Lvlib components with the dynamic
                // component API toggle on and a non-null IsPluginLibrary value, so a null value
                // hides it.
                if (ComponentDefinition.ComponentType == ComponentType.Lvlib && ComponentEditorFeatureToggles.IsDynamicComponentApiEnabled && ComponentEditorViewModel?.InEditConfigurationViewModel?.IsPluginLibrary != null)
                {
                    // Add separator before IsPluginLibrary only for LvLibs with the IsPluginLibrary property

                    context.Add(CommandHelpers.SeparatorItem);

                    var isPluginLibraryCommand = new ShellCommandInstance(ComponentCommands.IsPluginLibraryCommand);
                    isPluginLibraryCommand.SetParameter(ComponentViewModel);
                    context.Add(isPluginLibraryCommand, CheckBoxFactory.ForConfigurationPane);
                }

            }
        }

        void AddComponentBuildGroupCommands(ICommandPresentationContext context)
        {
            // Unlike the build button, this check uses the default configuration's subtype, so the
            // build output label and path link can appear even when the in-edit configuration
            // cannot be built on the current target.
            if (ComponentDefinition?.DefaultConfiguration?.ComponentSubtype is IBuildableComponentSubtype &&
                !ComponentDefinition.ComponentType.IsLibraryAndShouldBlockBuild(Host))
            {
                using (context.AddGroup(ComponentCommands.BuildGroupCommand))
                {
                    var buildOutputLabelCommand = ComponentCommands.BuildOutputLabelCommand.SetParameter(ComponentEditorViewModel);
                    // The label is static text and the output path is a hyperlink button, both
                    // reading from the editor view model.
                    context.Add(buildOutputLabelCommand, StaticTextFactory.ForConfigurationPane);

                    var buildOutputCommand = ComponentCommands.BuildOutputPathCommand.SetParameter(ComponentEditorViewModel);
                    context.Add(buildOutputCommand, new HyperlinkButtonFactory());
                }
            }
        }

        void AddComponentBuildOutputIconCommand(ICommandPresentationContext context)
        {
            // The icon selector needs an in-edit configuration view model and a default subtype
            // that supports user icons; comparing with true treats a null or non-buildable subtype
            // as unsupported.
            var configurationViewModel = ComponentEditorViewModel?.InEditConfigurationViewModel;
            var subType = ComponentDefinition?.DefaultConfiguration?.ComponentSubtype as IBuildableComponentSubtype;
            if (configurationViewModel != null &&
                subType?.IsUserIconSupported(ComponentDefinition.DefaultConfiguration) == true)
            {
                using (context.AddGroup(ComponentCommands.UserIconGroup))
                {
                    // The icon file combo box and the browse-from-disk button share the two-column
                    // layout defined below.
                    using (context.AddGroup(ComponentCommands.UserIconPart, _iconSelectorLayoutFactory))
                    {
                        context.Add(ComponentCommands.IconFileSelectorCommand.SetParameter(configurationViewModel), ChoiceComboBoxFactory.ForConfigurationPane);
                        context.Add(ComponentCommands.SelectIconFileFromDiskCommand.SetParameter(configurationViewModel), ButtonFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// One static layout instance is shared by every document: the first column stretches for
        /// the combo box and the second sizes to the button.
        /// </summary>
        static readonly NColumnLayoutFactory _iconSelectorLayoutFactory = new NColumnLayoutFactory
        {
            ColumnDefinitions = new[]
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }
            },
        };

        #endregion

        #region TypeInformation
        /// <summary>
        /// A string that uniquely identifies this Document Type.
        /// </summary>
        public static readonly string TypeName = "NationalInstruments.MocCommon.Components.Design.ComponentDocumentType";

        /// <summary>
        /// Name used by both the Component document & Part palette contribution.
        /// </summary>
        public static readonly string PaletteName = "Component";
        #endregion

        /// <summary>
        /// Gets the OverlayHelpContent.
        /// </summary>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Without a definition, no overlay help is offered.
            if (ComponentDefinition == null)
                return Enumerable.Empty<DocumentOverlayHelpContent>();

            // Application components get the application help entry, and every other component
            // type falls back to the library help entry.
            var content = ComponentDefinition.ComponentType == ComponentType.Application
                ? new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Document,
                                                 "NI.OverlayHelp:DocumentComponentApplication",
                                                 LocalizedStrings.ComponentBaseType_Application)
                : new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Document,
                                                 "NI.OverlayHelp:DocumentComponentLibrary",
                                                 LocalizedStrings.ComponentBaseType_Library);

            // Returns exactly one help item.
            return content.ToEnumerable();
        }
    }
}
