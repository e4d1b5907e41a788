/*
 * Supplies the editor document for component definitions: it builds the component diagram and icon
 * template editors, picks document icons and overlay help, and fills the configuration pane,
 * document toolbar and menu with component commands. CreateCommandContentForDocument is the entry
 * point for commands; it returns early unless the definition is rooted and the view models exist,
 * then calls the private Add helpers in a fixed order. Those helpers read ComponentEditorViewModel
 * and ComponentViewModel, both taken from the first ComponentDocumentEditControl in Editors, so
 * they depend on that editor having been created. Feature toggles decide whether the subtype
 * switcher, palette, compile symbol and run commands appear.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ComponentEditor.Localization;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.FeatureToggles;
using System;
using NationalInstruments.Reflection;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Defines a Component Editor document.
    /// </summary>
    [Export(typeof(SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ComponentDocument : SourceFileDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// Gets the document type name.
        /// </summary>
        public static readonly string TypeName = LocalizationHelpers.NotLocalized("NationalInstruments.ComponentEditor.Design.ComponentDocumentType");
        /// <summary>
        /// Gets the palette name.
        /// </summary>
        public static readonly string PaletteName = LocalizationHelpers.NotLocalized("Component");

        /// <summary>
        /// Gets a value indicating the visibility of the EditorSwitcher.
        /// </summary>
        public override EditorSwitcherVisibility EditorSwitcherVisibility => EditorSwitcherVisibility.BasedOnNumberOfEditors;

        // Used in the Solution Explorer token style templates to display the name of this document type
        /// <summary>
        /// Gets the document type name.
        /// </summary>
        public override string DocumentTypeName => ComponentDefinition?.ComponentType?.GetComponentDisplayName();

        /// <summary>
        /// Gets the <see cref="ComponentDefinition"/> for the document.
        /// </summary>
        public ComponentDefinition ComponentDefinition => (ComponentDefinition)Definition;

        /// <summary>
        /// Gets the <see cref="ComponentEditorViewModel"/> associated with this document.
        /// </summary>
        public ComponentEditorViewModel ComponentEditorViewModel
        {
            // Returns the view model of the first ComponentDocumentEditControl among Editors, or
            // null when no such editor exists yet; ComponentViewModel and every command helper
            // below read through this property, so they all see null until the diagram editor is
            // created.
            get { return Editors.OfType<ComponentDocumentEditControl>().FirstOrDefault()?.ViewModel; }
        }

        /// <summary>
        /// Gets the <see cref="ComponentViewModel"/> associated with this document.
        /// </summary>
        public ComponentViewModel ComponentViewModel =>
            ComponentEditorViewModel?.ComponentViewModel;

        /// <summary>
        /// Gets the small icon for the document.
        /// </summary>
        public override PlatformImage SmallDocumentIcon
        {
            get
            {
                // A null definition, a null envoy or a null path all end up as a null or empty
                // string here, which selects the base icon.
                string iconResourcePath = Definition?.ReferencingEnvoy?.GetComponentIconResourcePath();
                if (String.IsNullOrEmpty(iconResourcePath))
                {
                    return base.SmallDocumentIcon;
                }

                // The size suffix is appended to the envoy's path, so a path of "Icons/App" loads
                // "Icons/App_16x16.png".
                return ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), $"{iconResourcePath}_16x16.png");
            }
        }

        /// <summary>
        /// Gets the large icon for the document.
        /// </summary>
        public override PlatformImage LargeDocumentIcon
        {
            get
            {
                string iconResourcePath = Definition?.ReferencingEnvoy?.GetComponentIconResourcePath();
                if (String.IsNullOrEmpty(iconResourcePath))
                {
                    return base.LargeDocumentIcon;
                }

                // Same rule as the small icon with the 32x32 suffix: "Icons/App" loads
                // "Icons/App_32x32.png".
                return ResourceHelpers.LoadBitmapImage(typeof(ComponentDocument), $"{iconResourcePath}_32x32.png");
            }
        }

        /// <summary>
        /// Gets the edit controls associated with the document. By default, this will return InterfaceDesigner.
        /// Overriders of this method may want to include the base class' results in their own.
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Definition is dereferenced without a null check, so this iterator needs a definition
            // to exist when it is enumerated.
            Element documentFile = Definition.File;
            // First editor is the component diagram; its title is formatted with DocumentTypeName,
            // which is null when the component type is missing, and string.Format renders a null
            // argument as empty text.
            yield return new DocumentEditControlViewModelInfo<ComponentEditorViewModel, ComponentDocumentEditControl>(
                LocalizationHelpers.NotLocalized("NI.ComponentEditor.ComponentDocumentEditor"),
                this,
                documentFile,
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_ComponentDiagram, DocumentTypeName))
            { ClipboardDataFormat = ComponentDocumentEditControl.ClipboardDataFormat };
            // Second editor is the icon template editor, bound to the definition's icon model; the
            // iterator yields lazily, so neither editor info is built until Editors enumerates it.
            yield return IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, (ComponentDefinition.Icon.Model));
        }

        /// <summary>
        /// Creates the tool bar view model associated with this document.
        /// </summary>
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            // The base toolbar is reused and only two switches are changed: the target selector is
            // shown and the zoom control is hidden.
            var viewModel = base.CreateToolBarViewModel();
            viewModel.ShowTargetSelector = true;
            viewModel.ShowZoomControl = false;
            return viewModel;
        }

        /// <summary>
        /// Set up the command configuration panes based on the content of the document.
        /// </summary>
        /// <param name="context">The Command Presentation Context for the current commands</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Base command content is added first so the component-specific content below can
            // remove or extend it.
            base.CreateCommandContentForDocument(context);
            // Returns when the definition is not rooted (a null definition counts as not rooted
            // because of the != true test), when there is no in-edit configuration, or when there
            // is no editor view model; the helpers below dereference these without further checks,
            // so this guard is their precondition.
            if ((ComponentDefinition)?.Rooted != true || (ComponentViewModel?.InEditConfigurationViewModel == null || ComponentEditorViewModel == null))
            {
                return;
            }

#pragma warning disable 612
            // Warning 612 (use of obsolete members) is suppressed only around these header calls.
            using (context.AddConfigurationPaneHeaderContent())
            {
                // The default edit-icon command is removed and replaced by the component icon
                // command bound to this document, shown next to the name, type and header
                // commands.
                context.Remove(DocumentCommands.EditIconCommand);
                context.AddConfigurationCustomHeaderContent(ComponentCommands.ComponentIconCommand.SetParameter(this),
                    DocumentCommands.EditDocumentNameCommand, DocumentCommands.DocumentTypeCommand, DocumentCommands.DocumentHeaderCommand);
            }
#pragma warning restore 612

            // The subtype switcher combo box appears in the header only when the
            // multiple-configurations toggle is off; its choices come from the in-edit
            // configuration.
            if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                using (context.AddConfigurationPaneHeaderContent())
                {
                    ShellCommandInstance instance = new ShellCommandInstance(ConfigurationPaneCommands.HeaderCommand) { Weight = 1 };
                    using (context.AddGroup(instance, ComponentCommands.GridLayoutFactoryForComponentSubTypeInHeader))
                    {
                        var choices = ComponentEditorViewModel.InEditConfigurationViewModel.PopulateComponentSubtypeChoices();
                        context.Add(ComponentCommands.ComponentSubtypeSwitcherCommand.SetParameter(choices), ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                }
            }

            // Pane content is added in this order: interactive build buttons, user details, build
            // group, protection (skipped for applications), then palette and compile symbols when
            // multiple configurations are off.
            using (context.AddConfigurationPaneContent())
            {
                AddInteractiveBuildCommandsToConfigurationPane(context);
                AddUserDetailsCommands(context);
                AddComponentBuildGroupCommands(context);
                
                // This test reads the type from ComponentViewModel, while
                // AddInteractiveBuildCommandsToConfigurationPane reads it from
                // ComponentDefinition.
                if(ComponentViewModel.ComponentType != ComponentType.Application)
                {
                    AddComponentProtectionCommand(context);
                }

                if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
                {
                    AddPaletteGroupCommands(context);

                    // Compile symbol editing needs both the general and the component-level
                    // toggles enabled.
                    if (ComponentEditorFeatureToggles.IsConditionalCompileSymbolEditingEnabled && ComponentEditorFeatureToggles.IsComponentLevelConditionalCompileSymbolEditingEnabled)
                    {
                        ComponentViewModel.CompilerSymbolTable.AddConfigurationPaneContent(context);
                    }
                }
            }

            // Add Document toolbar content
            if (ActiveEditControl is ComponentDocumentEditControl)
            {
                // Toolbar content is added only while the diagram editor is active, so the icon
                // template editor gets no component toolbar buttons.
                AddDocumentToolbarContent(context);
            }

            // Menu content is added whichever editor is active.
            AddMenuContent(context);
        }

        private static void AddMenuContent(ICommandPresentationContext context)
        {
            using (ShellCommands.AddMenuContent(context))
            {
                context.Add(DocumentCommands.EditIconTemplateCommand);

                // The separator is placed in the Edit menu at weight 0.41 next to the icon
                // template command.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.41, MenuParent = MenuPathCommands.EditMenu });
            }
        }

        private void AddDocumentToolbarContent(ICommandPresentationContext context)
        {
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // New-item commands are collected from ComponentViewModel under the root menu
                    // and shown together as one drop-down button on the left toolbar group.
                    var newItemCommands = ComponentViewModelHelpers.GetNewItemButtonCommands(ComponentViewModel, MenuPathCommands.RootMenu);
                    ShellCommandInstance newItemInstance = new ShellCommandInstance(ComponentCommands.AddNewComponentItemGroupCommand);
                    using (context.AddGroup(newItemInstance, DropDownButtonLayoutFactory.ForToolBar))
                    {
                        foreach (var buttonCommand in newItemCommands)
                        {
                            context.Add(buttonCommand);
                        }
                    }

                    // Build commands sit between the new-item drop-down and the lock indicator.
                    AddInteractiveBuildCommandsToToolBar(context);

                    // The lock indicator is bound to the editor view model and drawn with the
                    // NoMask visual factory.
                    var lockCommand = ComponentCommands.ComponentLockedIcon.Value.SetParameter(ComponentEditorViewModel);
                    context.Add(lockCommand, ShellToolBarButtonVisualFactory.NoMask);
                }
            }
        }

        private void AddInteractiveBuildCommandsToToolBar(ICommandPresentationContext context)
        {
            // True only when the active configuration's subtype implements
            // IBuildableComponentSubtype; a null anywhere along the chain yields false.
            bool configurationIsBuildable = ComponentEditorViewModel?.ActiveComponentConfigurationReference?.Configuration?.ComponentSubtype is IBuildableComponentSubtype;
            // Buildable with the debugging toggle on gives a split button whose drop-down offers
            // Build and Run; buildable without it gives a plain Build button; not buildable adds
            // nothing.
            if (configurationIsBuildable && CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
            {
                using (context.AddGroup(BuildComponentCommand.ForToolBarButton.SetParameter(ComponentEditorViewModel), SplitButtonLayoutFactory.ForToolBar))
                {
                    context.Add(BuildComponentCommand.ForToolBarDropDownChoice.SetParameter(ComponentEditorViewModel));
                    context.Add(RunApplicationCommand.ForToolBarDropDownChoice.SetParameter(ComponentEditorViewModel));
                }
            }
            else if (configurationIsBuildable)
            {
                context.Add(BuildComponentCommand.ForToolBarButton.SetParameter(ComponentEditorViewModel));
            }
        }

        private void AddPaletteGroupCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.PaletteGroupCommand))
            {
                // Palette settings are taken from the in-edit configuration, which the guard in
                // CreateCommandContentForDocument has already checked for null.
                ComponentCommandUtilities.CreatePaletteConfigurationPaneContent(context, ComponentEditorViewModel.InEditConfigurationViewModel);
            }
        }

        private void AddComponentProtectionCommand(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.ComponentProtectionGroupCommand))
            {
                // The protection setting is shown as a check box bound to ComponentViewModel.
                ShellCommandInstance instance = new ShellCommandInstance(ComponentCommands.ProtectionCommand);
                instance.SetParameter(ComponentViewModel);
                context.Add(instance, CheckBoxFactory.ForConfigurationPane);
            }
        }

        private void AddInteractiveBuildCommandsToConfigurationPane(ICommandPresentationContext context)
        {
            // Only application components with the debugging toggle on get Build and Run buttons
            // in the default group, laid out in uniform columns with a 10-unit inner margin.
            if (ComponentDefinition?.ComponentType == ComponentType.Application && CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand, new UniformColumnLayoutFactory {InnerGridMargin = new System.Windows.Thickness(10) }))
                {
                    context.Add(BuildComponentCommand.ForRightRailDefaultGroup.SetParameter(ComponentEditorViewModel), ButtonFactory.ForConfigurationPane);
                    context.Add(RunApplicationCommand.ForRightRailDefaultGroup.SetParameter(ComponentEditorViewModel), ButtonFactory.ForConfigurationPane);
                }
            }
        }

        private void AddUserDetailsCommands(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.UserDetailsGroup))
            {
                // Company name and product name are text boxes, both bound to ComponentViewModel.
                var versionNameInstance = new ShellCommandInstance(ComponentCommands.CompanyNameCommand);
                versionNameInstance.SetParameter(ComponentViewModel);
                context.Add(versionNameInstance, TextBoxFactory.ForConfigurationPane);
                var productNameBuilder = new ShellCommandInstance(ComponentCommands.ProductNameCommand);
                productNameBuilder.SetParameter(ComponentViewModel);
                context.Add(productNameBuilder, TextBoxFactory.ForConfigurationPane);
                context.Add(CommandHelpers.SeparatorItem);
                // Version commands are added between two separators, splitting the group into name
                // fields, version fields and description.
                ComponentCommands.AddVersionCommands(context, ComponentViewModel);
                context.Add(CommandHelpers.SeparatorItem);
                var descriptionInstance = new ShellCommandInstance(ComponentCommands.DescriptionCommand);
                descriptionInstance.SetParameter(ComponentViewModel);
                // The description uses a three-line text box instead of the single-line one.
                context.Add(descriptionInstance, ComponentCommands.ThreeLineTextBoxFactory);
            }
        }

        private void AddComponentBuildGroupCommands(ICommandPresentationContext context)
        {
            // This checks the default configuration's subtype, while the toolbar checks the active
            // configuration, so the pane and toolbar can disagree about whether build controls
            // appear.
            if (ComponentDefinition?.DefaultConfiguration?.ComponentSubtype is IBuildableComponentSubtype)
            {
                using (context.AddGroup(ComponentCommands.BuildGroupCommand))
                {
                    // The build output path is shown read-only, followed by a button to locate the
                    // build directory and the Build button.
                    var buildStatusInstance = new ShellCommandInstance(ComponentCommands.BuildOutputPathCommand);
                    buildStatusInstance.SetParameter(ComponentEditorViewModel);
                    context.Add(buildStatusInstance, ComponentCommands.ReadOnlyThreeLineTextBoxFactory);
                    var locateBuildDirectoryCommand = new ShellCommandInstance(ComponentCommands.LocateBuildDirectoryCommand);
                    locateBuildDirectoryCommand.SetParameter(ComponentEditorViewModel);
                    context.Add(locateBuildDirectoryCommand, ButtonFactory.ForConfigurationPane);
                    var buildCommandInstance = new ShellCommandInstance(BuildComponentCommand.ForRightRailBuildGroup);
                    buildCommandInstance.SetParameter(ComponentEditorViewModel);
                    context.Add(buildCommandInstance, ButtonFactory.ForConfigurationPane);
                    // After the shared build controls, the in-edit configuration's subtype adds
                    // its own right-rail content for that configuration.
                    ComponentConfigurationViewModel ComponentConfigViewModel = ComponentEditorViewModel.InEditConfigurationViewModel;
                    ComponentConfigViewModel.ComponentSubtype.AddRightRailContent(context, ComponentConfigViewModel.ComponentConfiguration);
                }
            }
        }

        /// <summary>
        /// Returns an enumeration of help content for this instance.
        /// </summary>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // With no definition there is nothing to describe, so an empty sequence is returned.
            if (ComponentDefinition == null)
                return Enumerable.Empty<DocumentOverlayHelpContent> ();

            DocumentOverlayHelpContent overlayHelpContent;
            // Applications get the application help text; every other component type falls to the
            // library text.
            if (ComponentDefinition.ComponentType == NationalInstruments.ComponentEditor.SourceModel.ComponentType.Application)
            {
                overlayHelpContent = new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.CondensedExpandedState,
                    LocalizationHelpers.NotLocalized("NI.OverlayHelp:DocumentComponentApplication"),
                    LocalizedStrings.ComponentBaseType_Application);
            }
            else
            {
                overlayHelpContent = new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.CondensedExpandedState,
                    LocalizationHelpers.NotLocalized("NI.OverlayHelp:DocumentComponentLibrary"),
                    LocalizedStrings.ComponentBaseType_Library);
            }

            // The chosen content is wrapped as a single-item sequence.
            return overlayHelpContent.ToEnumerable();
        }
    }
}
