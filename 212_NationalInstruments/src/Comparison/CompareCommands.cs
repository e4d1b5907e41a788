using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Class to hold the Compare commands.
    /// </summary>
    public static class CompareCommands
    {
        /// <summary>
        /// Joined with nameof to form UniqueIds such as "NI.CompareCommands:CompareItemsCommand".
        /// </summary>
        static readonly string _uniqueIdPrefix = "NI.CompareCommands:";

        #region CommandDefinitions
        /// <summary>
        /// Creates an instance of the Compare Active Document command property.
        /// </summary>
        ///<remarks> 
        /// This field is public permitting users to interact with command schedulers
        /// (e.g. attach event handlers, register keyboard shortcuts).
        ///</remarks>
        public static readonly ShellRelayCommand CompareActiveDocumentCommand = new ShellRelayCommand(
            OnCompareItems,
            CanCompareActiveDocument)
        {
            LabelTitle = CompareCommandStrings.CompareItemCommandName,
            UniqueId = _uniqueIdPrefix + nameof(CompareActiveDocumentCommand),
            MenuParent = MenuPathCommands.FileMenu,
            Weight = 0.77,
        };

        /// <summary>
        /// Shared weight of the context menu section. CompareItemsCommand uses 0.45 + 0.002 = 0.452
        /// to sit just after the section start.
        /// </summary>
        internal static readonly double ContextMenuSectionWeight = 0.45;

        /// <summary>
        /// Creates an instance of the compare items command property.
        /// </summary>
        ///<remarks>
        /// This field is public so users can attach event handlers.
        ///</remarks>
        public static readonly ShellRelayCommand CompareItemsCommand = new ShellRelayCommand(OnCompareItems)
        {
            LabelTitle = CompareCommandStrings.CompareItemsCommandName,
            UniqueId = _uniqueIdPrefix + nameof(CompareItemsCommand),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareCommands), "Images/placeholder_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(CompareCommands), "Images/LVCommand_CompareSelected_16x16.png"),
            Weight = ContextMenuSectionWeight + 0.002
        };
        #endregion

        #region Specific Command Delegates

        /// <summary>
        /// Compare Command Implementation. The only method that RE and working mode use to figure out whether an item/item+document is eligible for compare.
        /// </summary>
        static bool CanCompareActiveDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The label is updated before the envoy check, so a document without an envoy still
            // shows its name while the command stays disabled.
            var document = site.ActiveDocument;
            if (document != null)
            {
                string docName = document.DocumentName;
                parameter.LabelTitle = string.Format(CultureInfo.CurrentCulture, CompareCommandStrings.OpenNewCompareCommandName,
                    DocumentCommands.FormatUnderscoreStringForMenuItem(docName));
            }
            else //should disable 
            {
                parameter.LabelTitle = CompareCommandStrings.CompareMenuName;
            }

            // Right now, no support for comparing mutliselect item or item+document
            var envoy = document?.Envoy;
            if (envoy == null) return false;

            // Only the left side is filled in. The parameter is stored on the command parameter
            // here, and OnCompareItemsAsync reads it back, so execution depends on this check
            // having run first.
            CompareItemsCommandParameter compareParameter = new CompareItemsCommandParameter(envoy, (Envoy)null);
            parameter.SetService<CompareItemsCommandParameter>(compareParameter);
            var compareEngineManager = site.Host.GetSharedExportedValue<ICompareEngineManager>();
            // Support is decided by OverridingModelDefinitionType; IsProjectExplorerEnvoy looks at
            // ModelDefinitionType instead.
            return compareEngineManager.IsFileTypeSupportedByCompare(envoy.OverridingModelDefinitionType);
        }
        #endregion

        #region Command Handlers

        static void OnCompareItems(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Command handlers are synchronous, so the async work is started without waiting for
            // it.
            AsyncHelpers.IgnoreAwait(OnCompareItemsAsync(parameter, host, site));
        }

        static async Task OnCompareItemsAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Without a CompareItemsCommandParameter service, the command does nothing; callers of
            // CompareItemsCommand must attach one.
            var compareParameter = parameter?.QueryService<CompareItemsCommandParameter>().FirstOrDefault();
            if (compareParameter != null)
            {
                // The compare window opens only when nothing is dirty or the save succeeded.
                // Declining the prompt cancels the compare.
                if (await PromptForDirtyFilesAndSaveIfNecessaryAsync(GetEnvoysToCompare(compareParameter), host))
                {
                    // No extra options are passed, so only the file arguments are built.
                    string launchCommand = BuildCommandLineParameters(compareParameter, null);
                    LaunchCompareApp(host, launchCommand);
                }
            }
        }
        #endregion

        #region General Helper Functions

        /// <summary>
        /// Sides given only as paths have no envoy, so they are never checked for unsaved changes.
        /// </summary>
        private static List<Envoy> GetEnvoysToCompare(CompareItemsCommandParameter compareParameter)
        {
            var list = new List<Envoy>();
            if (compareParameter.LeftItem != null)
            {
                list.Add(compareParameter.LeftItem);
            }

            if (compareParameter.RightItem != null)
            {
                list.Add(compareParameter.RightItem);
            }
            return list;
        }

        static async Task<bool> PromptForDirtyFilesAndSaveIfNecessaryAsync(IEnumerable<Envoy> files,
            ICompositionHost host)
        {
            try
            {
                var documentManager = host.GetSharedExportedValue<IDocumentManager>();
                var dirtyFiles = files.Where(file => file.IsDirty()).ToList();

                // An empty list of files counts as nothing to save.
                if (dirtyFiles.Count == 0) { return true; } // We are good to go; No dirty files exist

                // In a new, unsaved project the prompt is skipped and documents are saved
                // directly.
                if (!documentManager.ActiveProject.IsNewAndUnsaved)
                {
                    if (ShowSaveDirtyItemsPrompt(dirtyFiles, host) != MessageBoxResult.Yes) { return false; }

                    // If the project itself is dirty, the whole project is saved instead of single
                    // documents, and that result alone decides.
                    if (dirtyFiles.Any(IsProjectExplorerEnvoy))
                    {
                        var saveOptions = new SaveProjectOptions { ReportSaveErrors = true };

                        var projectSaveStatus = await documentManager.SaveProjectAsync(saveOptions);
                        return projectSaveStatus;
                    }
                }

                // Dirty envoys without a bound document are dropped and are not saved.
                var documentsToSave = dirtyFiles
                    .Select(documentManager.GetAlreadyBoundDocument)
                    .Where(d => d != null);
                var status = await documentManager.SaveMultipleDocumentsAsync(documentsToSave);

                return status;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Any exception the helper accepts cancels the compare instead of launching it.
                return false;
            }
        }

        private static MessageBoxResult ShowSaveDirtyItemsPrompt(List<Envoy> dirtyFiles, ICompositionHost host)
        {
            var builder = new StringBuilder();
            foreach (var file in dirtyFiles)
            {
                // The project entry is shown by its project file name; other items by the last
                // segment of their name.
                string fileName = IsProjectExplorerEnvoy(file) ? file.Project.ProjectFileName : file.Name.Last;
                builder.Append(fileName);
                // Names are separated by line breaks, with none after the last name.
                if (file != dirtyFiles.Last())
                    builder.AppendLine();
            }

            return CompareErrorHandlingUtility.ShowCompareErrorMessage(
                string.Format(CultureInfo.CurrentCulture, CompareCommandStrings.SaveFileBeforeCompareDialogMessage, builder),
                CompareCommandStrings.SaveFileBeforeCompareDialogTitle,
                NIMessageBoxButton.YesNo,
                host: host);
        }

        private static bool IsProjectExplorerEnvoy(this Envoy envoy)
        {
            return envoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager");
        }

        // Build a string holding the commandline arguments to be passed to compareapp
        private static string BuildCommandLineParameters(CompareItemsCommandParameter parameter, IEnumerable<KeyValuePair<string, IEnumerable<string>>> options)
        {
            var retVal = new StringBuilder();

            // An envoy's file path takes precedence over the plain path string. The result has the
            // form -L "left" -R "right", where L and R stand for the names in CommandParameters.
            var left = parameter.LeftItem?.GetFilePath() ?? parameter.LeftItemPath;
            var right = parameter.RightItem?.GetFilePath() ?? parameter.RightItemPath;

            if (!string.IsNullOrEmpty(left))
            {
                retVal.Append("-").Append(NationalInstruments.Comparison.Shell.CommandParameters.LeftFile).Append(" \"").Append(left).Append("\"");
            }

            // The separating space is written only before the right argument, so a missing left
            // side leaves a leading space.
            if (!string.IsNullOrEmpty(right))
            {
                retVal.Append(" ").Append("-").Append(NationalInstruments.Comparison.Shell.CommandParameters.RightFile).Append(" \"").Append(right).Append("\"");
            }

            if (options != null && options.Any())
            {
                foreach (var option in options)
                {
                    retVal.Append(" ").Append(option.Key).Append(" \"");
                    foreach (var value in option.Value)
                    {
                        retVal.Append(value).Append(",");
                    }
                    // Drops the comma after the last value: values a and b give key "a,b". Each
                    // option is therefore expected to carry at least one value.
                    retVal.Remove(retVal.Length - 1, 1).Append("\"");
                }
            }

            return retVal.ToString();
        }

        // The compareapp commandline parameters send left and right file names. Along with this, we only want to restrict the use of single existing project window instance,
        // if that project window is being used for CompareApp scenarios. If it is NI Studio, then it is fine to have compareapp windows running.
        private static void LaunchCompareApp(ICompositionHost host, string commandLineArguments)
        {
            // Without a host manager, nothing is launched.
            var hostManager = host.GetSharedExportedValue<ICompositionHostManager>();
            if (hostManager != null)
            {
                bool shouldInitalizeNewProject = true;
                var builder = new StringBuilder(commandLineArguments);
                // If any host already runs the compare feature set, the existing project is
                // reused. Otherwise a new project named "Compare" is created.
                foreach (var hostInstance in hostManager.Hosts)
                {
                    var allowMultipleCompareInstances =
                        hostInstance.GetSharedExportedValue<IApplicationFeatureSet>()
                            .QueryService<CompareAppFeatureSet>()
                            .FirstOrDefault();
                    if (allowMultipleCompareInstances != null)
                    {
                        shouldInitalizeNewProject = false;
                        break;
                    }
                }

                if (shouldInitalizeNewProject)
                {
                    builder.Append(" -initializeNewProject ")
                    .Append("-projectFileName \"Compare\"");
                }
                else
                {
                    builder.Append(" -useExistingProject");
                }

                var launchProperties = host.CreateInstance<CompareAppFeatureSet>();
                ShellApplication.Current.LaunchStudioWindowInApplication(launchProperties, builder.ToString());
            }
        }     

        #endregion
    }

    /// <summary>
    /// Request parameter which holds compare files and the compare tool path
    /// </summary>
    public class CompareItemsCommandParameter : BaseCommandParameter
    {
        /// <summary>
        /// Envoy for launching compare
        /// </summary>
        public Envoy LeftItem { get; }
        /// <summary>
        /// Envoy for launching compare
        /// </summary>
        public Envoy RightItem { get; }
        /// <summary>
        /// Left item physical file to compare
        /// </summary>
        public string LeftItemPath { get; }
        /// <summary>
        /// Right item physical file to compare
        /// </summary>
        public string RightItemPath { get; }

        /// <summary>
        /// Constructor to pass the launch envoy
        /// </summary>
        /// <param name="leftItem">Left item envoy for launch</param>
        /// <param name="rightItem">Right item envoy for launch</param>
        public CompareItemsCommandParameter(Envoy leftItem, Envoy rightItem)
        {
            LeftItem = leftItem;
            RightItem = rightItem;
        }

        /// <summary>
        /// Constructor to pass the launch envoy
        /// </summary>
        /// <param name="leftItem">Left item envoy for launch</param>
        /// <param name="rightItemPath">Right item path for launch</param>
        public CompareItemsCommandParameter(Envoy leftItem, string rightItemPath)
        {
            // Each constructor sets one form per side, an envoy or a path, and leaves the other
            // null.
            LeftItem = leftItem;
            RightItemPath = rightItemPath;
        }

        /// <summary>
        /// Constructor to pass the launch envoy
        /// </summary>
        /// <param name="leftItemPath">Left item path for launch</param>
        /// <param name="rightItem">Right item envoy for launch</param>
        public CompareItemsCommandParameter(string leftItemPath, Envoy rightItem)
        {
            LeftItemPath = leftItemPath;
            RightItem = rightItem;
        }

        /// <summary>
        /// Constructor to pass the launch envoy
        /// </summary>
        /// <param name="leftItemPath">Left item path for launch</param>
        /// <param name="rightItemPath">Right item path for launch</param>
        public CompareItemsCommandParameter(string leftItemPath, string rightItemPath)
        {
            LeftItemPath = leftItemPath;
            RightItemPath = rightItemPath;
        }
    }
}
