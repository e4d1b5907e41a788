using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Annotation;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.PropertySourceEditor;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Properties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SystemDefinitions;
using NationalInstruments.VIPackageEditor.Resources;
using NationalInstruments.VIPackageEditor.SourceModel;
using Polenter.Serialization;
using NationalInstruments.Shell.ProjectExplorer;
using NationalInstruments.LabVIEW.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Document for managing the distribution definition.
    /// </summary>
    /// <remarks>
    /// This class is the root document for package editing.
    /// </remarks>
    [Export(typeof(SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DistributionDocument : SourceFileDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// The unique identifier string that identifies a document as being a distribution document
        /// </summary>
        public const string DistributionDocumentIdentifier = "DistributionDocument";

        /// <summary>
        /// The Xml keyword being satisfied by the owner of the document and any distribution output that has
        /// mutually exclusive build target types.
        /// <seealso cref="BindingKeyword"/>
        /// </summary>
        /// <seealso cref="BindingKeyword"/>
        public static readonly BindingKeyword DistributionDocumentBindingKeyword = new BindingKeyword(DistributionDocumentIdentifier, "http://www.maker.example/GComponent.xsd");

        /// <summary>
        /// The name of the very default palette and where the "Distribution", "Project", and "Documentation" files listed below would live.
        /// </summary>
        public static readonly string PaletteName = LocalizationHelpers.NotLocalized("Distribution");

        /// <summary>
        /// Shared by every document instance because it is static; each toolbar build binds it to
        /// its own view model through SetParameter, so no per-document state is stored on the
        /// command itself.
        /// </summary>
        private static readonly ICommandEx _addNewDistributionItemGroupCommand = new DistributionShellRelayCommand(null, null)
        {
            UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "AddNewItemGroup",
            LabelTitle = LocalizedStrings.DistributionDocument_AddNewDistributionItemToolTip,
            SmallImageSource = ShellCommands.LoadResource(@"ProjectExplorer/Images/AddPullDown_16x16.png"),
            UIType = "button",
            Weight = 0.3
        };

        /// <summary>
        /// Gets the list of keywords defined by this document type.
        /// </summary>
        /// <value>
        /// The list of keywords defined by this document type.
        /// </value>
        /// <seealso cref="BindingKeyword"/>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // The order is base keywords, then the distribution identifier, then those of the
            // output type; duplicates across these sources are not filtered out.
            get
            {
                // First get the existing keywords
                foreach (BindingKeyword keyword in base.BindingKeywords)
                {
                    yield return keyword;
                }

                // Include the document's unique keyword that identifies it as a distribution document
                yield return DistributionDocumentBindingKeyword;

                // Then get keywords required by the distribution type
                var outputTypeInfo = DistributionDefinition.DistributionOutput.OutputTypeInfo;
                // OutputTypeInfo is null for an unsupported output type, and then only the base
                // and distribution keywords are produced.
                if (outputTypeInfo?.BindingKeywords != null)
                {
                    foreach (BindingKeyword bindingKeyWord in outputTypeInfo.BindingKeywords)
                    {
                        yield return bindingKeyWord;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the default edit controls for the document.
        /// Override to provide a different set of edit controls for the document's window.
        /// If you want to keep the existing edit controls,
        /// simply call the base method and return its output.
        /// </summary>
        /// <returns>
        /// A collection describing the default edit controls.
        /// </returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The three empty strings leave optional descriptive fields of the edit control info
            // blank.
            var info = new DocumentEditControlViewModelInfo<DistributionEditorViewModel, DistributionDocumentEditControl>(
                "NI.ComponentEditor..DistributionDocumentEditor",
                this,
                DistributionDefinition,
                LocalizedStrings.DistributionDocument_DistributionDiagram,
                string.Empty,
                string.Empty,
                string.Empty)
            {
                DefaultConfigurationPane = DocumentConfigurationPaneWindowType.WindowId,
                ClipboardDataFormat = DistributionDocumentEditControl.ClipboardDataFormat
            };

            yield return info;
        }

        /// <summary>
        /// Gets the <see cref="DistributionDefinition"/> being edited by this document.
        /// </summary>
        public DistributionDefinition DistributionDefinition
        {
            // Throws an invalid cast if Definition is not a DistributionDefinition; this document
            // type is only meant to hold one.
            get { return (DistributionDefinition)Definition; }
        }

        /// <summary>
        /// Gets a reference to the distribution editor view model
        /// </summary>
        public DistributionEditorViewModel DistributionEditorViewModel
        {
            // Null until an editor exists; several command builders below check for null and then
            // skip their controls instead of failing.
            get { return (DistributionEditorViewModel)this.Editors.FirstOrDefault()?.ViewModel;
            }
        }

        /// <summary>
        /// Given a manager file pull the distribution definition from it.
        /// </summary>
        /// <param name="envoyManagerFile"></param>
        /// <returns></returns>
        public static DistributionDefinition GetPackageDefinitionFromEnvoyManager(EnvoyManagerFile envoyManagerFile)
        {
            // Returns the first distribution definition among the envoys, or null when there is
            // none; the envoy order decides which one wins when there are several.
            return envoyManagerFile.Envoys.Select(e => e.ReferenceDefinition).OfType<DistributionDefinition>().FirstOrDefault();
        }

        /// <inheritdoc/>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory
                {
                    NumberOfRows = 1,
                    NumberOfColumns = 1
                }))
                using (context.AddGroup(ConfigurationPaneCommands.HeaderCommand, GridLayoutFactory.ForConfigurationPaneHeader))
                {
                    // adds Distribution icon to the header
                    var iconCommand = new ShellCommandInstance(DistributionCommands.DistributionIconCommand, DistributionEditorViewModel);
                    // The parameter is set both through the constructor argument and explicitly,
                    // so the icon command always carries the current view model.
                    iconCommand.SetParameter(DistributionEditorViewModel);
                    ConfigurationHeaderHelpers.AddHeaderIconCommand(context, iconCommand);

                    // Build Name and Edit Box
                    context.Add(ElementViewModel.TopLabelPlaceholderCommand, new StaticTextFactory
                    {
                        Text = DocumentCommands.EditDocumentNameCommand.LabelTitle,
                        CreateLabel = false,
                        TextVerticalAlignment = VerticalAlignment.Center
                    });

                    context.Add(DocumentCommands.EditDocumentNameCommand, new TextBoxFactory()
                    {
                        CreateLabel = false
                    });

                    AddContentSelectorCommand(context);
                }
            }

            using (context.AddConfigurationPaneContent())
            {
                AddDistributionDetailsCommands(context);
                AddDistributionBuildCommands(context);
            }

            // The toolbar content is added only while the distribution edit control is active, so
            // other edit controls of this document do not get the add-item and build buttons.
            if (this.ActiveEditControl is DistributionDocumentEditControl)
            {
                AddDocumentToolbarContent(context);
            }
        }

        private void AddDocumentToolbarContent(ICommandPresentationContext context)
        {
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The menu item commands are created before their container so they can be
                    // placed inside the drop-down group opened below.
                    var commands = DistributionCommands.AddNewItemButtonCommands(MenuPathCommands.RootMenu, DistributionEditorViewModel, Host);

                    // this is a container for the popup menu
                    var instance = _addNewDistributionItemGroupCommand.SetParameter(DistributionEditorViewModel);

                    // Now instantiate the group and add the context menu popup menu items to it
                    using (context.AddGroup(instance, DropDownButtonLayoutFactory.ForToolBar))
                    {
                        foreach (ShellCommandInstance popupCommandInstance in commands)
                        {
                            context.Add(popupCommandInstance);
                        }
                    }

                    var buildDistributionCommandInstance = DistributionCommands
                        .DistributionBuildDistributionCommand.SetParameter(DistributionEditorViewModel);
                    context.Add(buildDistributionCommandInstance);
                }
            }
        }

        private void AddDistributionBuildCommands(ICommandPresentationContext context)
        {
            // simple group commands

            using (context.AddGroup(DistributionCommands.DistributionBuildGroupCommand))
            {
                // these are hard-coded because they use "special" picker factories (they have override for the GetAllowedGroups)
                AddBuildTargetSelectorCommand(context);
                // Unlike the build target selector, this selector depends on the instance's
                // DistributionDefinition and view model.
                AddBuildSelectorCommand(context);

                AddNewEditorViewModelCommandContent(
                    context,
                    DistributionCommands.DistributionOutputPathCommand,
                    new PathSelectorFactory
                    {
                        ShowClearSelectionButton = false
                    });
                AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionBuildDistributionCommand, ButtonFactory.ForConfigurationPane);
                AddNewEditorViewModelCommandContent(context, DistributionCommands.LocateBuildDirectoryCommand, ButtonFactory.ForConfigurationPane);
            }
        }

        private void AddDistributionDetailsCommands(ICommandPresentationContext context)
        {
            // simple group commands

            using (context.AddGroup(DistributionCommands.DistributionDetailsGroupCommand))
            {
                AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionCompanyCommand, TextBoxFactory.ForConfigurationPane);
                AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionProductCommand, TextBoxFactory.ForConfigurationPane);
                context.Add(CommandHelpers.SeparatorItem);
                // Version commands need the distribution view model, so they and their trailing
                // separator are left out while the editor is not yet created.
                if (DistributionEditorViewModel != null)
                {
                    ComponentCommands.AddVersionCommands(context, DistributionEditorViewModel.DistributionViewModel);
                    context.Add(CommandHelpers.SeparatorItem);
                }
                AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionDescriptionCommand, ComponentCommands.ThreeLineTextBoxFactory);
            }
        }

        /// <summary>
        /// Gets the overlay items for this window
        /// </summary>
        /// <returns>The Overlay help item</returns>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            yield return new DocumentOverlayHelpContent(DocumentOverlayHelpProvider.Context.ConfigurationPane,
                                                        LocalizationHelpers.NotLocalized("NI.OverlayHelp:DistributionDocument"),
                                                        LocalizedStrings.DistributionDocument_DisplayName);
        }

        private void AddNewEditorViewModelCommandContent(ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
        {
            // Without a view model there is nothing to bind the command to, so the control is
            // silently left out of the pane.
            if (DistributionEditorViewModel != null)
            {
                var cmd = new ShellCommandInstance(command);
                cmd.SetParameter(DistributionEditorViewModel);
                context.Add(cmd, factory);
            }
        }

        /// <summary>
        /// Creates a command and formats the parameters to be used as a selector in the command presentation.
        /// </summary>
        /// <param name="context">The presentation context</param>
        /// <param name="choices">The list of choices to be a parameter</param>
        /// <param name="commandInstance">The shell command to place an instance of</param>
        /// <param name="visualFactory">The visual factory to use for the command instance</param>
        private void AddSelectorCommand(ICommandPresentationContext context, IEnumerable<ChoiceCommandParameterChoice> choices, ShellCommandInstance commandInstance, ICommandVisualFactory visualFactory)
        {
            // The choice list travels with the view model in one ChoiceCommandParameter, so the
            // command sees both the options and its target.
            if (DistributionEditorViewModel != null)
            {
                var commandParameter = new ChoiceCommandParameter { Choices = choices, Parameter = DistributionEditorViewModel };
                commandInstance.SetParameter(commandParameter);
                context.Add(commandInstance, visualFactory);
            }
        }

        private void AddBuildSelectorCommand(ICommandPresentationContext context)
        {
            // Every installed output type is marked true, meaning supported and selectable.
            var commandCreationInfo = DistributionOutputTypeHelpers.GetOutputTypeInfos(Host)
                    .Select(i => new KeyValuePair<IDistributionOutputTypeInfo, bool>(i, true))
                    .ToList();

            // check if the distribution being loaded is represented by an unsupported output type
            // in this case we want to display the build type simply as a textbox which is not changeable / editable (but also will not hide the existing distribution definition)
            if (DistributionDefinition.DistributionOutput.OutputTypeInfo == null)
            {
                // An unknown output type is shown as one extra unselectable choice (flag false),
                // so the existing definition stays visible without being changeable.
                var unsupportedItem =
                    UnsupportedDistributionOutputType.GetUnsupportedDistributionOutputTypeInfo(DistributionDefinition.DistributionOutput.OutputTypeIdentifier, DistributionDefinition.DistributionOutput.CachedDisplayName);

                commandCreationInfo.Add(new KeyValuePair<IDistributionOutputTypeInfo, bool>(unsupportedItem, false));
            }

            // Choices are sorted by RelativeImportance, so the unsupported entry takes its place
            // by importance rather than always going last.
            var choices = commandCreationInfo
                .OrderBy(m => m.Key.RelativeImportance)
                .Select(CreateCommandParameterChoice);

            AddSelectorCommand(context, choices, new ShellCommandInstance(DistributionCommands.DistributionBuildTypeCommand), ChoiceComboBoxFactory.ForConfigurationPane);
        }

        private static ChoiceCommandParameterChoice CreateCommandParameterChoice(KeyValuePair<IDistributionOutputTypeInfo, bool> commandCreationInfo)
        {
            // Unsupported types get their name wrapped in the localized format string; the bool is
            // also passed on as the choice's enabled state.
            string nameToDisplay = commandCreationInfo.Value ? commandCreationInfo.Key.Name : string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.UnsupportedDistributionOutputType_CommandNameFormat, commandCreationInfo.Key.Name);
            return new ChoiceCommandParameterChoice(commandCreationInfo.Key.OutputTypeIdentifier, PlatformImage.NullImage, nameToDisplay, commandCreationInfo.Value);
        }

        private static void AddBuildTargetSelectorCommand(ICommandPresentationContext context)
        {
            // The document comes from the edit site's active document, not from this instance; the
            // cast throws if the active document is some other document type.
            var distributionDocument = (DistributionDocument) ShellCommands.GetEditSite(context).ActiveDocument;
            if (distributionDocument != null)
            {
                context.Add(DistributionCommands.GetBuildTargetSelectorCommandInstance(distributionDocument), ChoiceComboBoxFactory.ForConfigurationPane);
            }
        }

        private void AddContentSelectorCommand(ICommandPresentationContext context)
        {
            context.Add(ElementViewModel.BottomLabelPlaceholderCommand,
                        new StaticTextFactory
                            {
                                Text = LocalizedStrings.DistributionDocument_DistributionContentTypeCommand,
                                CreateLabel = false,
                                TextVerticalAlignment = VerticalAlignment.Center
                            });

            var choices = new List<ChoiceCommandParameterChoice>();
            // Source is offered only when early access is on, or when the definition already uses
            // Source, so an existing Source setting can still be displayed.
            if (DistributionDefinition.ContentType == DistributionContentType.Source ||
                DistributionExtensions.IsDistributionEarlyAccessActivated(Host))
            {
                choices.Add(new ChoiceCommandParameterChoice(DistributionContentType.Source, PlatformImage.NullImage, LocalizedStrings.DistributionDocument_ContentType_Source));
            }

            choices.Add(new ChoiceCommandParameterChoice(DistributionContentType.Binary, PlatformImage.NullImage, LocalizedStrings.DistributionDocument_ContentType_Binary));

            AddSelectorCommand(context, choices, new ShellCommandInstance(DistributionCommands.DistributionContentTypeCommand), ChoiceComboBoxFactory.ForToolBar);
        }
    }
}
