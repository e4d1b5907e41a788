/*
 * Defines the web application component type: which source file types it accepts, how its items
 * appear in the configuration pane, and where a build writes its output. The item-level commands
 * are static and receive a WebApplicationComponentItemCommandParameter built in
 * AddRightRailContentForItem. Their can-execute handlers also act as getters: they fill the text
 * or check state shown in the pane, then return whether the control is enabled. The HTML file name
 * of a top-level item is stored as an attached string property on ComponentItemProperties.
 * GetHtmlFileName reads it, and SetHtmlFileName writes it in one user transaction. The build id,
 * the DiskPath compiler symbol and the top-level output path all resolve to the configuration's
 * output directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Dfir.Component;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VireoTarget.SystemModel;
using NationalInstruments.VI;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Component subtype for Web Application.
    /// </summary>
    [ExportComponentSubtype(Identifier, ComponentType.Application)]
    [Export(typeof(WebApplicationComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{F0627911-1DB7-4C78-B2F2-1F4D4417C716}")]
    [ExposeAttachedProperties(typeof(WebApplicationComponentSubtype), VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class WebApplicationComponentSubtype : BuildableComponentSubtype
    {
        /// <summary>
        /// Component subtype identifier for a Web Application << DO NOT CHANGE >>.
        /// </summary>
        public const string Identifier = "WebApplication";

        /// <summary>
        /// One shared instance is returned from ComponentSubtypeSemanticProperties. Among other
        /// things, it decides which of the supported file types may be marked top-level.
        /// </summary>
        private static readonly IComponentSubtypeSemanticProperties _semanticProperties = new WebApplicationComponentSubtypeSemanticProperties();
        /// <summary>
        /// Model definition types that can be added to this component. The HTML VI keyword here is
        /// the same literal that WebApplicationComponentSubtypeSemanticProperties.CanBeTopLevel
        /// matches, so of these four only that type can become a top-level item.
        /// </summary>
        private static readonly List<BindingKeyword> _supportedFileTypes = new List<BindingKeyword>()
        {
            VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword,
            (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument",
            VireoTarget.JSLibrary.SourceModel.JSLibraryDefinition.ModelDefinitionTypeKeyword,
            (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"
        };

        /// <summary>
        /// Group command that only labels the container for the file name and URL rows added in
        /// AddRightRailContentForItem.
        /// </summary>
        private static readonly ICommandEx _htmlPanelOutputSubgroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_WebApplicationComponentSubtype,
            UniqueId = "NI.Vireo.Compiler:WebApplicationSubgroup",
        };

        /// <summary>
        /// Labels the group holding the dependency-injection checkbox. That group is added only for
        /// top-level-capable items, and only when the auto-inject feature toggle is on.
        /// </summary>
        private static readonly ICommandEx _jsDependenciesSubgroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_JSLibraryDependenciesGroup,
            UniqueId = "NI.Vireo.Compiler:JSDependenciesSubgroup",
            Weight = 1
        };

        /// <summary>
        /// HTML file name
        /// </summary>
        public static readonly ICommandEx HtmlFileNameCommand = new ShellRelayCommand(HtmlPanelFileNameExecute, HtmlPanelFileNameCanExecute)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_HtmlPanelFileName,
            UniqueId = "NI.Vireo.Compiler:HtmlFileName"
        };

        /// <summary>
        /// Local name of the attached property. It is also passed to
        /// EnlistToTriggerSemanticAnalysis in SetHtmlFileName, so both uses refer to the same
        /// string.
        /// </summary>
        static readonly string HtmlFileNamePropertyName = "WebApplicationComponentSubtypeHtmlFileName";

        /// <summary>
        /// Attached string property in the system model XML namespace that persists a user-chosen
        /// HTML file name. Its default is the empty string, so GetHtmlFileName checks IsSet rather
        /// than the value. An unset property falls back to the name derived from the VI.
        /// </summary>
        static readonly PropertySymbol HtmlFileNamePropertySymbol =
            Element.ExposeEnlistedAttachedProperty(
                XName.Get(HtmlFileNamePropertyName, VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName),
                PropertySerializers.StringSerializer, string.Empty, typeof(string));

        /// <summary>
        /// URL to reference an HTML file.
        /// </summary>
        public static readonly ICommandEx HtmlUrlCommand = new ShellRelayCommand(null, HtmlPanelUrlCanExecute)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_HtmlPanelUrl,
            UniqueId = "NI.Vireo.Compiler:RelativeURL"
        };

        /// <summary>
        /// URL to reference an external file
        /// </summary>
        public static readonly ICommandEx ExternalFileUrlCommand = new ShellRelayCommand(null, ExternalFileUrlCanExecute)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_HtmlPanelUrl,
            UniqueId = "NI.Vireo.Compiler:ExternalFileUrl"
        };

        /// <summary>
        /// Inject dependencies
        /// </summary>
        public static readonly ICommandEx InjectJSLibraryDependenciesCommand = new ShellRelayCommand(ExecuteInjectJSLibraryDependencies, CanExecuteInjectJSLibraryDependencies)
        {
            LabelTitle = LocalizedStrings.WebApplicationComponentSubtype_InjectJSLibraryDependencies,
            UniqueId = "NI.Vireo.Compiler:InjectDependencies",
            UIType = "checkBox",
        };

        /// <inheritdoc />
        public override bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            // The answer depends only on the feature toggle; the configuration argument is not
            // consulted.
            return VireoTargetFeatureToggles.IsUserFaviconEnabled;
        }

        /// <summary>
        /// Gets the file name of the top level web application or 
        /// the default one derived from the VI name.
        /// </summary>
        /// <param name="properties">The component item properties.</param>
        /// <param name="viName">The VI name.</param>
        public static string GetHtmlFileName(ComponentItemProperties properties, string viName)
        {
            // Only top-level items get an HTML page, so every other item yields an empty name.
            // WebApplicationIRBuilder records this empty value for such members as well.
            if (!properties.TopLevel)
            {
                return string.Empty;
            }

            // An explicitly set value wins even if it is an empty string, because IsSet, not the
            // content, decides.
            if (properties.IsSet(HtmlFileNamePropertySymbol))
            {
                return (string)properties.GetPropertyValue(HtmlFileNamePropertySymbol);
            }

            // Example: a top-level item named Main.vi with no stored name yields Main.html.
            return GetDefaultHtmlFileNameFromVIName(viName);
        }

        /// <summary>
        /// Used only as the fallback in GetHtmlFileName and never stored by it, so the derived name
        /// follows the VI name until a name is set explicitly.
        /// </summary>
        private static string GetDefaultHtmlFileNameFromVIName(string viName)
        {
            // Construct "a.html" from "a.vi".
            return LongPath.GetFileNameWithoutExtension(viName) + ".html";
        }

        /// <summary>
        /// Sets the top Html file name.
        /// </summary>
        /// <param name="fileName">The file name to set.</param>
        /// <param name="properties">The value where the file name should be set.</param>
        public static void SetHtmlFileName(string fileName, ComponentItemProperties properties)
        {
            // A user-purpose transaction groups the property write and the semantic-analysis
            // enlistment into one edit.
            using (var t = properties.TransactionManager.BeginTransaction("Change HTML Panel File Name", TransactionPurpose.User))
            {
                properties.SetPropertyValue(HtmlFileNamePropertySymbol, fileName);
                // Enlisting under the property name makes the transaction trigger semantic
                // analysis for this item, so results that depend on the HTML file name are
                // recomputed.
                properties.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(properties, HtmlFileNamePropertyName);

                // Commit is the last step, after both the write and the enlistment have joined the
                // transaction.
                t.Commit();
            }
        }

        /// <inheritdoc/>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties
        {
            get
            {
                return _semanticProperties;
            }
        }

        /// <inheritdoc/>
        public override string XmlName
        {
            get
            {
                // The XML name is the same Identifier used in the export attribute.
                return Identifier;
            }
        }

        /// <inheritdoc/>
        public override ComponentType ComponentType
        {
            get { return ComponentType.Application; }
        }

        /// <inheritdoc/>
        public override IEnumerable<BindingKeyword> SupportedFileTypes
        {
            get { return _supportedFileTypes; }
        }

        /// <inheritdoc/>
        public void AddInteractiveBuildCommandsToToolBar(ICommandPresentationContext context, object parameter)
        {
            // The split button should only be enabled if debugging support for built applications is enabled,
            // which requires the Vireo runtime in user preferences to have the debugging flag set.
            // To change either setting, restart is needed for the change to take effect.
            if (CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
            {
                // Split button: the main face builds, and the drop-down offers build and run
                // choices. All of them receive the same parameter.
                using (context.AddGroup(BuildComponentCommand.ForToolBarButton.SetParameter(parameter), SplitButtonLayoutFactory.ForToolBar))
                {
                    context.Add(BuildComponentCommand.ForToolBarDropDownChoice.SetParameter(parameter));
                    context.Add(RunApplicationCommand.ForToolBarDropDownChoice.SetLabelTitle(LocalizedStrings.WebApplicationComponentSubtype_RunCommand).SetParameter(parameter));
                }
            }
            else
            {
                // Without the debugging toggle only a plain build button is shown, with no run
                // choice.
                context.Add(BuildComponentCommand.ForToolBarButton.SetParameter(parameter));
            }
        }

        /// <inheritdoc/>
        public void AddRightRailContent(ICommandPresentationContext context,
            ComponentConfiguration componentConfiguration)
        {
            // Url and HTML file name are handled as separate groups displayed above the PV preview content, which
            // are the "More Information" part of the right rail below
            context.Remove(ComponentCommands.ComponentProtectionGroupCommand);
            // The document title commands are removed from this component type's pane, along with
            // the protection group above.
            context.Remove(DocumentCommands.ToggleMatchFileNameAndTitleCommand);
            context.Remove(DocumentCommands.ChangeDocumentTitleCommand);
        }

        /// <inheritdoc/>
        public void AddRightRailContentForItem(ICommandPresentationContext context, ComponentItemProperties itemProperties, Envoy associatedEnvoy)
        {
            // canBeTopLevel depends on the item's model type, not on whether the item is currently
            // marked top-level. The TopLevel flag is checked later by each command's can-execute
            // handler, which disables the controls for items not marked.
            bool canBeTopLevel = ComponentSubtypeSemanticProperties.CanBeTopLevel(associatedEnvoy.OverridingModelDefinitionType);
            // Items that are neither a top-level-capable type nor an external file get no web
            // application content at all.
            if (canBeTopLevel || associatedEnvoy.IsExternalFile())
            {
                // One parameter object is shared by every command in this pane. SetParameter
                // attaches it, and the handlers cast it back.
                var param = new WebApplicationComponentItemCommandParameter(itemProperties, associatedEnvoy);
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(_htmlPanelOutputSubgroupCommand))
                    {
                        if (canBeTopLevel)
                        {
                            // The name box blocks the characters LongPath reports as invalid in
                            // file names, so those cannot be typed into the stored name.
                            var htmlNameBox = new TextBoxFactory()
                            {
                                CharactersToPrevent = LongPath.GetInvalidFileNameChars()
                            };
                            context.Add(HtmlFileNameCommand.SetParameter(param), htmlNameBox);
                            //Url of the VI
                            var urlBox = new TextBoxFactory() { IsReadOnly = true };
                            // Read-only: HtmlUrlCommand has no execute handler, and its
                            // can-execute handler fills in the computed URL.
                            context.Add(HtmlUrlCommand.SetParameter(param), urlBox);
                        }
                        else
                        {
                            //Url of the VI
                            var urlBox = new TextBoxFactory() { IsReadOnly = true };
                            // External files show only their URL, which ExternalFileUrlCanExecute
                            // computes from the envoy's name.
                            context.Add(ExternalFileUrlCommand.SetParameter(param), urlBox);
                        }
                    }

                    // The checkbox needs both the feature toggle and a top-level-capable type;
                    // external files never get it.
                    if (HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled && canBeTopLevel)
                    {
                        using (context.AddGroup(_jsDependenciesSubgroupCommand))
                        {
                            context.Add(InjectJSLibraryDependenciesCommand.SetParameter(param));
                        }
                    }
                }
            }
        }


        /// <inheritdoc/>
        public IDocumentType CustomPropertiesDocument
        {
            get
            {   // No custom properties document is provided
                return null;
            }
        }

        /// <inheritdoc/>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // A new properties element is created for a new configuration. Loading from XML goes
            // through the parser factory attribute on
            // WebApplicationComponentSubtypeProperties.Create instead.
            return WebApplicationComponentSubtypeProperties.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc/>
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc/>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        #region Building

        /// <inheritdoc/>
        public override bool SupportsUserDefinedCompilerSymbols
        {
            get { return true; }
        }

        /// <inheritdoc/>
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // The symbol value comes from the component definition's active configuration.
            var componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            string path = GetOutputTopLevelFilePath(componentConfiguration);

            // DiskPath becomes a value symbol holding the output directory, which is what
            // GetOutputTopLevelFilePath returns.
            symbolTable.Add(new Symbol("DiskPath", path, SymbolType.Value));
        }

        /// <inheritdoc />
        public override bool SupportsBuildMonitorApi
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            // The top-level output path is the output folder itself, not a file inside it.
            string folderPath = componentConfiguration.GetOutputDirectory();
            return folderPath;
        }

        /// <inheritdoc/>
        public override BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            // Pairs Identifier with the same output folder that GetOutputTopLevelFilePath returns.
            string artifactFolderPath = componentConfiguration.GetOutputDirectory();
            return new BuildId(Identifier, artifactFolderPath);
        }

        #endregion

        /// <summary>
        /// The incoming parameter plays two roles. Its Parameter is the item object attached by
        /// SetParameter, and the parameter itself is a TextCommandParameter carrying the text the
        /// user typed. Either cast throws InvalidCastException if another parameter type is used.
        /// </summary>
        private static void HtmlPanelFileNameExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite editSite)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;

            SetHtmlFileName(((TextCommandParameter)parameter).Text, param.ItemProperties);
        }

        /// <summary>
        /// Besides deciding enablement, this refreshes the text box with the current name, stored
        /// or derived, each time it is queried.
        /// </summary>
        private static bool HtmlPanelFileNameCanExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite editSite)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;

            ((TextCommandParameter)parameter).Text = GetHtmlFileName(param.ItemProperties, param.Envoy.Name.Last);

            // Items not marked top-level keep the box disabled, and their text is empty because
            // GetHtmlFileName returns empty for them.
            return param.ItemProperties.TopLevel;
        }

        /// <summary>
        /// Same pattern as the file name handler: it fills the read-only URL text, then enables the
        /// control only for top-level items.
        /// </summary>
        private static bool HtmlPanelUrlCanExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite editSite)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;

            ((TextCommandParameter)parameter).Text = RetrieveHtmlUrlFromNamespace(param);

            return param.ItemProperties.TopLevel;
        }

        /// <summary>
        /// Builds the page URL from the item's namespace-qualified name. Example: a top-level
        /// Main.vi with no stored name gives the relative path prefix for its location followed by
        /// Main.html.
        /// </summary>
        private static string RetrieveHtmlUrlFromNamespace(WebApplicationComponentItemCommandParameter componentParam)
        {
            if (componentParam.ItemProperties.TopLevel)
            {
                string htmlFileName = GetHtmlFileName(componentParam.ItemProperties, componentParam.Envoy.Name.Last);

                // Return the relative uri path
                return GetRelativeUriPathForEnvoy(componentParam) + htmlFileName;
            }

            // Items not marked top-level have no page and therefore no URL.
            return string.Empty;
        }

        /// <summary>
        /// Enablement follows from the computed text: only external files produce a non-empty URL.
        /// </summary>
        private static bool ExternalFileUrlCanExecute(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite editSite)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;

            var commandParameter = (TextCommandParameter)parameter;
            commandParameter.Text = RetrieveExternalFileUrlFromNamespace(param);

            return !string.IsNullOrEmpty(commandParameter.Text);
        }

        private static string RetrieveExternalFileUrlFromNamespace(WebApplicationComponentItemCommandParameter componentParam)
        {
            // External files keep their own name, so their URL is the relative path prefix plus
            // the envoy's last name segment.
            if (componentParam.Envoy.IsExternalFile())
            {
                // Return the relative uri path
                return GetRelativeUriPathForEnvoy(componentParam) + componentParam.Envoy.Name.Last;
            }

            return string.Empty;
        }

        private static string GetRelativeUriPathForEnvoy(WebApplicationComponentItemCommandParameter parameter)
        {
            // Turns the envoy's namespace-qualified name into the relative URI prefix that both
            // URL builders append a file name to.
            return WebServerUrlUtilities.RelativeUriPathFromQualifiedName(VIWebServerUrlHelpers.GetQualifiedNameWithNamespaces(parameter.Envoy), true);
        }

        private static bool CanExecuteInjectJSLibraryDependencies(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;

            var checkableParameter = (CheckableCommandParameter)parameter;
            // Shows the stored inject setting in the checkbox before reporting enablement, which
            // again requires the item to be marked top-level.
            checkableParameter.IsChecked = InjectJSLibraryDependenciesProperty.IsInjectJSLibraryDependenciesEnabled(param.ItemProperties);
            return param.ItemProperties.TopLevel;
        }

        private static void ExecuteInjectJSLibraryDependencies(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var param = (WebApplicationComponentItemCommandParameter)parameter.Parameter;
            // IsChecked is nullable, and only an explicit true enables injection, so null is
            // stored as false.
            bool? isChecked = ((CheckableCommandParameter)parameter).IsChecked;
            InjectJSLibraryDependenciesProperty.SetInjectJSLibraryDependenciesIsEnabled(isChecked == true, param.ItemProperties);
        }
    }

    /// <summary>
    /// Parameter for Web Application component item command.
    /// </summary>
    public class WebApplicationComponentItemCommandParameter
    {
        /// <summary>
        /// Item properties
        /// </summary>
        public ComponentItemProperties ItemProperties
        {
            get;
        }

        /// <summary>
        /// Source Model envoy
        /// </summary>
        public Envoy Envoy
        {
            get;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemProperties">Item properties</param>
        /// <param name="envoy">Source Model instance</param>
        public WebApplicationComponentItemCommandParameter(ComponentItemProperties itemProperties, Envoy envoy)
        {
            // Both values are stored as given and are read-only afterwards. The command handlers
            // dereference both.
            ItemProperties = itemProperties;
            Envoy = envoy;
        }
    }
}
