using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core.IO;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A class that provides commands for setting a control style and design data for an entire control model.
    /// </summary>
    [BindsToKeyword("NationalInstruments.PanelCommon.Design.PanelDocumentEditControl")]
    [ExportPushCommandContent]
    public class ControlDesignCommandProvider : PushCommandContent
    {
        /// <summary>
        /// The style settings file extension.
        /// </summary>
        public static readonly string ControlStyleFileExtension = ".ctrlstyle";

        /// <summary>
        /// A static string containing the control style file filter.
        /// </summary>
        public static readonly string ControlStyleFileFilter = StringUtilities.MakeFileNameFilter(LocalizedStrings.ThemeableControlCommandProvider_ControlStyleFiles, ControlStyleFileExtension);

        /// <summary>
        /// Gets the configuration pane group command.
        /// </summary>
        public static readonly ICommandEx DesignGroupCommand = new ShellRelayCommand { LabelTitle = LocalizedStrings.ThemeableControlCommandProvider_DesignGroupCommandName, UniqueId = "NI.ConfigurationPaneCommand.Design", Weight = 0.6000000238418579 };

        /// <summary>
        /// Gets the configuration pane load settings command.
        /// </summary>
        public static readonly ICommandEx LoadSettingsCommand = new ShellSelectionRelayCommand(OnLoadSettings){LabelTitle = LocalizedStrings.ThemeableControlCommandProvider_LoadSettingsCommandName, UniqueId = "NI.ConfigurationPaneCommand.LoadSettings", UIType = "button"};

        /// <summary>
        /// Gets the configuration pane load render data command.
        /// </summary>
        public static readonly ICommandEx LoadRenderDataCommand = new ShellSelectionRelayCommand(OnLoadRenderData) {LabelTitle = LocalizedStrings.ThemeableControlCommandProvider_LoadRenderDataCommandName, UniqueId = "NI.ConfigurationPaneCommand.LoadRenderData", UIType = "button" };

        /// <summary>
        /// The method called when command content is created for an element.
        /// </summary>
        /// <param name="context">The context of the operation.</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // Element and selection presentations share one command set, so the base content is
            // built first and the design group is appended after it.
            base.CreateCommandContentForElement(context);
            AddCommands(context);
        }

        /// <summary>
        /// The method called when command content is created for a selection.
        /// </summary>
        /// <param name="context">The context of the operation.</param>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddCommands(context);
        }

        /// <summary>
        /// The method which inserts the commands in the properties page.
        /// </summary>
        /// <param name="context">The context of the operation.</param>
        private void AddCommands(ICommandPresentationContext context)
        {
            // With an empty or null selection no design group is added, so the configuration pane
            // shows no design commands for it.
            if (context.Selection != null && context.Selection.Any())
            {
                // Is the entire selection UIModels and have codereadiness availability
                if (context.Selection.All(v => v.Model is UIModel) && CodeReadinessSupport.AllowReadiness(CodeReadiness.Release))
                {
                    // The group is added only when every selected item's model is a UIModel,
                    // because both handlers read a control model from the selection.
                    using (context.AddConfigurationPaneContent())
                    {
                        using (context.AddGroup(DesignGroupCommand))
                        {
                            context.Add(LoadSettingsCommand);
                            context.Add(LoadRenderDataCommand);
                        }
                    }
                }
            }
        }

        private static void OnLoadRenderData(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Only the first visual view model in the selection gets the render data; any other
            // selected controls are left unchanged.
            VisualViewModel visualViewModel = (VisualViewModel)selection.FirstOrDefault(v => v is VisualViewModel);
            if (visualViewModel != null)
            {
                UIModel uiModel = visualViewModel.Model;

                if (uiModel != null)
                {
                    // Create a file dialog for browsing the file system.
                    OpenFileDialog openFileDialog = new OpenFileDialog()
                    {
                        DefaultExt = ".xml",
                        Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.ThemeableControlCommandProvider_RenderDataFilesFilterName, ".xml"),
                    };

                    // Try to open the render data file and see if control reloads
                    if (openFileDialog.ShowDialog() == true)
                    {
                        string filePath = openFileDialog.FileName;
                        // The property change happens inside a transaction, so it can be undone as
                        // a single step, and leaving the block without a commit does not apply it.
                        using (var transaction = uiModel.TransactionManager.BeginTransaction("Set Render Data"))
                        {
                            // Read from the file
                            string xmlFromFile = LongPathFile.ReadAllText(filePath);

                            // Set LocalControlDesignXml property on UIModel once the file is read in
                            uiModel.LocalControlDesignXml = xmlFromFile;

                            transaction.Commit();
                        }

                    }
                }
            }
        }

        private static void OnLoadSettings(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // As with render data, the style is applied only to the first visual view model in the
            // selection.
            VisualViewModel visualViewModel = (VisualViewModel)selection.FirstOrDefault(v => v is VisualViewModel);
            if (visualViewModel != null)
            {
                VisualModel visualModel = visualViewModel.Model;

                if (visualModel != null)
                {
                    // Create a file dialog for browsing the file system.
                    OpenFileDialog openFileDialog = new OpenFileDialog()
                    {
                        DefaultExt = ControlStyleFileExtension,
                        Filter = ControlStyleFileFilter,
                    };

                    // Try to open the style settings file and apply it to the control
                    if (openFileDialog.ShowDialog() == true)
                    {
                        string filePath = openFileDialog.FileName;
                        using (var transaction = visualModel.TransactionManager.BeginTransaction("Set Style"))
                        {
                            // The style file is merged into the owner of the target as a temporary
                            // element, so its properties arrive as set values on a model that can
                            // then be read.
                            MergeScriptResolver resolver = new MergeScriptResolver(MergeScript.FromString(LongPathFile.ReadAllText(filePath), host), host);
                            resolver.Merge(visualModel.Owner);
                            // First() throws when the merge produces no parsed elements, and a
                            // first element that is not a VisualModel is skipped without copying
                            // anything.
                            VisualModel controlStyleModel = resolver.ParsedElements.First().Element as VisualModel;

                            // move properties from the model merged to passed in model
                            if (controlStyleModel != null)
                            {
                                foreach (var setProperty in controlStyleModel.GetAllSetProperties())
                                {
                                    // The identifier is left out so the target keeps its own
                                    // identity and is not given the identifier of the temporary
                                    // merged element.
                                    if (setProperty.Key != Content.IdentifierPropertySymbol)
                                    {
                                        visualModel.SetPropertyValue(setProperty.Key, setProperty.Value);
                                    }
                                }

                                // The merged element is needed only as a source of values, so it
                                // is deleted inside the same transaction and never remains in the
                                // owner.
                                controlStyleModel.Delete();
                            }

                            // finish up the transaction
                            transaction.Commit();
                        }
                    }
                }
            }
        }
    }
}
