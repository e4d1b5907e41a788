/*
 * Defines the shared convert-VI shell command. It is enabled only for an active project that is
 * neither the default project nor new and unsaved. Running it asks the registered path provider
 * for a file and, if one is chosen, runs a standalone import into the active project.
 */
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// ICommand to convert a VI to NXG
    /// </summary>
    public static class StandaloneFileConversionCommands
    {
        /// <summary>
        /// One static instance backs every placement that adds this command.
        /// </summary>
        public static readonly ICommandEx ConvertVICommand = new ShellRelayCommand(HandleConvertVI, CanConvertVI)
        {
            UniqueId = "NI.StandaloneFileConversionCommands:ConvertVICommand", // Each command is uniquely identified by a UniqueId
            LabelTitle = ClassicResources.StandaloneFileConversionCommands_ConvertVI,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(StandaloneFileConversionCommands), "Resources/Images/ConvertStandalone_16x16.png")
        };

        static bool CanConvertVI(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var project = GetActiveProject(host);
            // Assumes an active project exists; the default-project flag is checked before the
            // saved state.
            return IsUserFacingProject(project) && HasBeenSaved(project);
        }

        static void HandleConvertVI(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The handler returns at once and the import continues asynchronously, with
            // IgnoreAwait discarding the task.
            HandleConvertVIAsync(host).IgnoreAwait();
        }

        /// <summary>
        /// Action taken when user decides to convert a standalone VI
        /// </summary>
        internal static async Task HandleConvertVIAsync(ICompositionHost host)
        {
            var vIModelFilePath = host.GetSharedExportedValue<IStandaloneVIFilePathProvider>().GetPath();

            // A null path means the user picked nothing, so no runner is created.
            if (vIModelFilePath != null)
            {
                // The active project is read again here rather than reused from CanConvertVI.
                await new ImportStandaloneVIConversionRunner(GetActiveProject(host), vIModelFilePath).RunAsync();
            }
        }

        /// <summary>
        /// Gets the active project
        /// </summary>
        static Project GetActiveProject(ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            return documentManager.ActiveProject;
        }

        static bool IsUserFacingProject(Project project)
        {
            return !project.IsDefault;
        }

        static bool HasBeenSaved(Project project)
        {
            return !project.IsNewAndUnsaved;
        }
    }
}
