/*
 * Drives exporting selected hardware into a configuration file. PromptForHardwareToExportAsync
 * shows the selection dialog for the target and returns the chosen items, or an empty sequence
 * when there is no target or the dialog is cancelled. CreateConfigurationFileAsync splits the
 * selections into project processes and non-project items and starts the write. It can show a
 * spinner tied to the discovery content of the first process. It returns the write result: an
 * empty string on success, or an error message for I/O and access failures. The prompt needs a
 * site, and showing progress needs both a site and a target, because both are dereferenced with
 * the null-forgiving operator.
 */
#nullable enable

using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Composition;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Creates a configuration file that provides hardware information for the hardware panels and deployment
    /// </summary>
    public class HardwareExporter
    {
        private readonly ICompositionHost _host;
        private readonly DocumentEditSite? _site;

        protected ISystemModelContent? Target { get; }

        public HardwareExporter(ICompositionHost host, DocumentEditSite? site, ISystemModelContent? target)
        {
            _host = host; 
            _site = site;
            Target = target;
        }

        /// <summary>
        /// Shows the hardware export dialog.
        /// </summary>        
        public virtual async Task<IEnumerable<HardwareSelectionItemInfo>> PromptForHardwareToExportAsync()
        {
            if (Target != null)
            {
                // The dialog is built on the target's internals when they are defined, or on its
                // desktop host, rather than on the target itself.
                var hardwareSelectionDialog = new HardwareExportSelectionDialogViewModel(_site!, Target.GetInternalsIfDefinedOrDesktopHost());
                // A false result means the dialog was cancelled, so nothing is returned.
                if (await hardwareSelectionDialog.ShowDialogAndUpdateItemsInModelAsync())
                {
                    return hardwareSelectionDialog.AllSelectedItems;
                }
            }
            return Enumerable.Empty<HardwareSelectionItemInfo>();
        }

        /// <summary>
        /// Creates a .nihwcfg file at the shown path
        /// </summary>
        /// <param name="selectedItems">The items selected in the dialog</param>
        /// <param name="filePath">The destination for the file</param>
        /// <param name="showProgress">Whether to show the progress dialog</param>
        public async Task<string> CreateConfigurationFileAsync(IEnumerable<HardwareSelectionItemInfo> selectedItems, string filePath, bool showProgress)
        {
            // Items built from non-project hardware supply NonProjectHardwareItemInfo, and items
            // built from mappings supply processes. Category items carry neither and are dropped
            // by WhereNotNull.
            var selectedNonProjectItems = selectedItems.Select(item => item.NonProjectHardwareItem).WhereNotNull();
            var selectedProcesses = selectedItems.Select(item => item?.Mapping?.Process).WhereNotNull();
            // Only the first selected process decides which discovery content the progress
            // tracking is tied to.
            ISystemModelContent? discoveryContent = selectedProcesses.FirstOrDefault().FindMatchingDiscoveryContent();

            // The write starts before any progress display, so the spinner tracks a running task.
            // Awaiting the same task afterwards returns its message.
            var task = WriteConfigurationFileAsync(_host, filePath, selectedProcesses, selectedNonProjectItems);
            if (showProgress)
            {
                await TrackExportProgressAsync(Target!.AliasName, _site!, task, discoveryContent);
            }
            return await task;
        }

        private async Task TrackExportProgressAsync(string aliasName, DocumentEditSite site, Task<string> task, ISystemModelContent? discoveryContent)
        {
            // When there is no discovery content, no system operation is begun and the tracking
            // info gets null instead.
            var trackingInfo = new OperationTrackingInfo(discoveryContent as ISystemModelContent, task,
                                                         discoveryContent is not null ? DeploymentOperationStatusTracker.Instance.BeginSystemOperation(discoveryContent) : null);

            // The progress info is disposed once the spinner's await completes.
            using (var progressInfo = new OperationProgressInfo(trackingInfo))
            {
                progressInfo.ProgressCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ExportDialogTitle, aliasName);
                progressInfo.ProgressMessage = LocalizedStrings.ExportInProgressMessage;
                progressInfo.ShowProgressImmediately = false;
                progressInfo.EditSite = site;
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
            }
        }

        private async Task<string> WriteConfigurationFileAsync(ICompositionHost host, string filePath, IEnumerable<ISystemModelContent> contents, IEnumerable<NonProjectHardwareItemInfo> nonProjectItems)
        {
            // Only IOException and UnauthorizedAccessException are turned into returned messages,
            // formatted as the localized error, a blank line and the exception text. Any other
            // exception propagates to whoever awaits the task.
            try
            {
                var writer = new DeployableConfigurationFileWriter(host);
                await writer.WriteConfigurationFileUsingStagingDirectoryAsync(filePath, contents, nonProjectItems);
            }
            catch (System.IO.IOException ex) { return LocalizedStrings.CreateHardwareConfigurationFile_UnableToCreateError + "\n\n" + ex.Message; }
            catch (UnauthorizedAccessException ex) { return LocalizedStrings.CreateHardwareConfigurationFile_UnableToCreateError + "\n\n" + ex.Message; }
            // An empty string is the success signal that callers test for.
            return string.Empty;
        }
    }
}
