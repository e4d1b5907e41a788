using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The weight decides this factory's precedence against other referenced file service factories
    /// bound to the same definition type.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToModelDefinitionType(DataIndexDefinition.ModelDefinitionTypeLocalName, "http://www.ni.com/Data")]
    [Weight(0.75)]
    sealed class DataIndexDefinitionReferencedFileServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            var service = new DataIndexDefinitionReferencedFileService();
            return service;
        }
    }

    /// <summary>
    /// This service bridges the gap between Envoys and SourceFileBase in the project.
    /// Changes to our Envoys are keyed off changes within a SourceFileBase, so this service basically interprets
    /// whether one of our Envoys has made a change and if we should be associating it with our file.
    /// </summary>
    sealed class DataIndexDefinitionReferencedFileService : SourceFileReferencedFileService
    {
        /// <summary>
        /// Lightweight task to trigger autosave one time.
        /// If a save is already in progress, instead set a flag to have it run one more time.
        /// </summary>
        Task _autoSaveTask = AsyncHelpers.CompletedTask;
        /// <summary>
        /// Set only while a save is running; TrySaveAsync clears it and saves once more, so any
        /// number of triggers during one save collapse into a single extra save.
        /// </summary>
        bool _autoSavePending = false;

        /// <summary>
        /// Always hidden, since it is a project management file.
        /// This isn't displayed by default in ItemBrowser.
        /// </summary>
        public override bool Hidden => true;

        /// <summary>
        /// Each data index gets its own folder instead of sharing the project directory, so a
        /// user's own data.xml there is not overwritten.
        /// </summary>
        public override string GetPreferredRelativePath(string projectName)
        {
            // Don't make it within one big project directory; we want individual folders for each envoy
            // This prevents us from overwriting the user's custom data.xml
            return RelativeStoragePath;
        }

        /// <summary>
        /// Project close waits on the latest autosave task, so a save started just before closing
        /// finishes before the project goes away.
        /// </summary>
        protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            return _autoSaveTask;
        }

        /// <summary>
        /// Triggers fire on every committed transaction, so a burst of commits never starts
        /// overlapping saves: at most one save runs and at most one more is queued.
        /// </summary>
        public void TriggerAutoSave()
        {
            if (_autoSaveTask.IsCompleted)
            {
                _autoSaveTask = TrySaveAsync();
            }
            else
            {
                _autoSavePending = true;
            }
        }

        /// <summary>
        /// A failed save is reported to the user and not rethrown, so the stored task always
        /// completes and a pending rerun still happens.
        /// </summary>
        private async Task TrySaveAsync()
        {
            try
            {
                await AssociatedEnvoy.SaveAsync();
            }
            catch (Exception ex)
            {
                var caption = LocalizedStrings.DocumentManager_Error_SaveErrorTitle;
                NationalInstruments.Core.Log.ReportErrorViaMessageBox(ex, ex.Message, caption);
            }

            if (_autoSavePending)
            {
                _autoSavePending = false;
                // The rerun is awaited inside this task, so _autoSaveTask stays incomplete until
                // the queued save is done as well.
                await TrySaveAsync();
            }
        }
    }
}
