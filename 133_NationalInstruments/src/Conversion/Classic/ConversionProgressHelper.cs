using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic.ConversionWizard;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// This class keeps track of the progress of the operation.
    /// </summary>
    public class ConversionProgressHelper : IConversionEventListener
    {
        #region Public Constructor

        /// <summary>
        /// Subscribes to static ConversionPackage events, so this instance stays reachable from
        /// them until ResetBackgroundWorker unsubscribes; Host starts null and must be set before
        /// LoadPhaseFinished runs.
        /// </summary>
        public ConversionProgressHelper(BackgroundWorker backgroundObject)
        {
            _backgroundWorkerObject = backgroundObject;
            ConversionPackage.ConversionPackageStateChanged +=
                new EventHandler<ConversionPackageEventArgs>(ConversionPackageStateChanged);
            ConversionPackage.ConversionPackageChangedOutputPath +=
                new EventHandler<ConversionPackageEventArgs>(ConversionPackageChangedOutputPath);
            ConversionPackage.ConversionReportWrittenToDisk +=
                new EventHandler<ConversionOutputWriterEventArgs>(this.ConversionReportWrittenToDisk);
            this.Host = null;
        }

        #endregion

        #region Public IConverterListener Methods

        /// <summary>
        /// Moves the writer's weight from outstanding to completed for the package, so the
        /// percentage rises while the total stays the same.
        /// </summary>
        public void ConversionReportWrittenToDisk(object sender, ConversionOutputWriterEventArgs e)
        {
            var info = this.AddOrGetProgressInfo(e.ConversionPackage);
            info.MarkAsReportWrittenToDisk(e.Weight);
            NotifyBackgroundWorker(null, info);
        }

        /// <summary>
        /// Handler for the end of one conversion phase
        /// </summary>
        public void LoadPhaseFinished(object sender, EventArgs e)
        {
            // The sender must be a ProjectConversionManager or the cast throws; a missing session
            // is treated as having no packages.
            var converter = ((ProjectConversionManager)sender);
            var packages = converter.ConversionSession?.ConversionPackages ?? Enumerable.Empty<ConversionPackage>();
            // Every entry known after loading is recorded now, so each package's total weight
            // reflects all of its files before conversion starts.
            foreach (var package in packages)
            {
                ConversionPackageProgressInfo progressInfo = AddOrGetProgressInfo(package);
                foreach (ConversionEntry entry in package.AllEntries)
                {
                    progressInfo.AddOrUpdateEntry(entry);
                    NotifyBackgroundWorker(entry);
                }
            }
            // This flag must be set before GetProgressReporter is called below, so that packages
            // switch to the conversion-phase evaluation rather than the load-phase one.
            _dependenciesLoaded = true;
            foreach (var keyValuePair in _conversionPackageProgressInfo)
            {
                keyValuePair.Value.MarkAsDoneWithLoadPhase();
                keyValuePair.Value.SetProgressReporter(GetProgressReporter());
                // Host is dereferenced here without a check, so it has to be assigned by this
                // point or this line throws.
                keyValuePair.Value.SetOutputWritersWeight(this.Host.GetSharedExportedValue<Restricted.Conversion.Classic.GenerateOutput>().TotalWeightOfOutputWriters);
            }
        }

        /// <summary>
        /// Handler for the Conversion Package changed output path 
        /// </summary>
        public void ConversionPackageChangedOutputPath(object sender, ConversionPackageEventArgs e)
        {
            // Records the new output path and file name so the next report shows where the project
            // was saved.
            AddOrGetProgressInfo(e.ConversionPackage).UpdateProjectPath(e.ConversionPackage);
            NotifyBackgroundWorker(null);
        }

        /// <summary>
        /// Handler for the Conversion Package state changed event.
        /// It also alerts the BackgroundWorker Object about this state change
        /// </summary>
        public void ConversionPackageStateChanged(object sender, ConversionPackageEventArgs e)
        {
            // A package is added on first sight, so a state change can create its progress info
            // even if the load phase never reported it.
            var progressInfo = AddOrGetProgressInfo(e.ConversionPackage);

            switch (e.ConversionPackage.PackageState)
            {
                // Only Saved and Failed flush the in-progress entries; any other state just
                // records the new value below.
                case ConversionPackageState.Saved:
                    progressInfo.MarkAsComplete(e.ConversionPackage);
                    break;
                case ConversionPackageState.Failed:
                    progressInfo.MarkAsFailed(e.ConversionPackage);
                    break;
            }
            // The state is stored after marking, so it always matches the latest event, including
            // states the switch ignores.
            progressInfo.PackageState = e.ConversionPackage.PackageState;
            NotifyBackgroundWorker(null, progressInfo);
        }

        /// <summary>
        /// Left empty; new entries are picked up when their phase changes or when the load phase
        /// finishes.
        /// </summary>
        public void ConversionEntryCreated(object sender, ConversionEntryEventArgs e)
        {
        }

        /// <summary>
        /// This is the handler when a conversion entry phase has changed
        /// It notifies the backgroundworker object to update progress
        /// </summary>
        public void ConversionEntryPhaseChanged(object sender, ConversionEntryEventArgs e)
        {
            // An entry can belong to several packages, and each package counts it separately.
            foreach (var progressInfo in e.Entry.Packages.Select(AddOrGetProgressInfo))
            {
                progressInfo.AddOrUpdateEntry(e.Entry);
            }
            NotifyBackgroundWorker(e.Entry);
        }

        /// <summary>
        /// This is the handler to be called when a conversion entry is aborted for unknown reasons
        /// It notifies the backgroundworker object to update progress
        /// </summary>
        public void ConversionEntryAborted(object sender,
            ConversionEntryEventArgs e)
        {
            foreach (var progressInfo in e.Entry.Packages.Select(AddOrGetProgressInfo))
            {
                progressInfo.AddOrUpdateEntry(e.Entry);
            }
            NotifyBackgroundWorker(e.Entry);
        }

        /// <summary>
        /// Called by the MassCompiler code before it starts writing output reports to disk.
        /// 
        /// Resetting MassCompiler to the "WritingReportsToDisk" state allows us to distinguish between old VIs (in state saved) whose
        /// state has not been changed this time around.
        /// </summary>
        public void WritingReportsToDisk(object sender, EventArgs e)
        {
            // Every package is set to WritingReportsToDisk, which also overwrites Saved and Failed
            // states from earlier.
            foreach (var keyValuePair in _conversionPackageProgressInfo)
            {
                keyValuePair.Value.PackageState = ConversionPackageState.WritingReportsToDisk;
            }
            NotifyBackgroundWorker(null);
        }

        /// <summary>
        /// This is the handler for when a file is found on the disk.
        /// </summary>
        public void FileFoundHandler(object sender, ClassicFileEventArgs eventArgs)
        {
            var file = eventArgs.File;
            if (file != null)
            {
                // Paths are kept as strings, so the same file reported twice is counted once.
                this.FileDiscovered(LVPathHelper.LVPathToString(file.Path));
                NotifyBackgroundWorker();
            }
        }

        /// <summary>
        /// This is the handler for when a file is completely loaded.
        /// </summary>
        public void FileLoadedHandler(object sender, ClassicFileEventArgs eventArgs)
        {
            var file = eventArgs.File;
            // Only successfully loaded files count, so FilesLoaded can stay below FilesDiscovered
            // when a load fails.
            if (file != null && file.LoadResult == LoadResult.Success)
            {
                this.FileLoaded(LVPathHelper.LVPathToString(file.Path));
                NotifyBackgroundWorker();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// internal accessor to retrieve the right progress reporter evaluation
        /// </summary>
        private IPhaseEvaluation GetProgressReporter()
        {
            // Evaluators are created lazily and shared across packages: one for before the load
            // phase ends and one for after.
            if (!_dependenciesLoaded)
            {
                if (_loadPhaseEvaluation == null)
                {
                    _loadPhaseEvaluation = new LoadingDependenciesPhaseEvaluation();
                }
                return _loadPhaseEvaluation;
            }
            else
            {
                if (_conversionPhaseEvaluation == null)
                {
                    _conversionPhaseEvaluation = new ConversionPhaseEvaluation();
                }
                return _conversionPhaseEvaluation;
            }

        }

        /// <summary>
        /// Returns an existing ConversionPackageProgressInfo from the _conversionPackageProgressInfo
        /// or adds one if there isn't one available and returns it.
        /// </summary>
        private ConversionPackageProgressInfo AddOrGetProgressInfo(ConversionPackage conversionPackage)
        {
            // Progress info is keyed by PackageId; the paths are captured only on first creation
            // and change later only through UpdateProjectPath or MarkAsFailed.
            var conversionName = conversionPackage.PackageId;

            ConversionPackageProgressInfo result;
            if (!_conversionPackageProgressInfo.TryGetValue(conversionName, out result))
            {
                result = new ConversionPackageProgressInfo(
                    conversionPackage.CurrentGenProjectPath,
                    conversionPackage.NextGenProjectPath,
                    conversionPackage.NextGenFileName,
                    conversionName,
                    GetProgressReporter());
                _conversionPackageProgressInfo[conversionName] = result;
            }
            return result;
        }

        /// <summary>
        /// Setting the the backgroundworker object to increment the progress bar
        /// </summary>
        private void NotifyBackgroundWorker(ConversionEntry entry, ConversionPackageProgressInfo conversionPackageProgressInfo=null)
        {
            if (this._backgroundWorkerObject != null)
            {
                // The snapshot is a new list of the current infos, so the worker's handler does
                // not enumerate the live dictionary.
                var conversionInfoObj = new ConversionInfoObject(_conversionPackageProgressInfo
                    .Select(infoKeyVal => infoKeyVal.Value).ToList());

                if (entry != null)
                {
                    conversionInfoObj.CurrentGenConversionEntryPath = entry.ClassicFileDiskPath;
                    conversionInfoObj.Phase = entry.Phase;
                    conversionInfoObj.Aborted = entry.Aborted;
                    conversionInfoObj.TopLevelDependency = entry.Packages.Select(p => p.ProjectName).ToList();
                }
                if (conversionPackageProgressInfo != null)
                {
                    // Adds the package's output name without its extension; when an entry is also
                    // given, this comes after the entry's project names.
                    conversionInfoObj.TopLevelDependency.Add(LongPath.GetFileNameWithoutExtension(conversionPackageProgressInfo.NextGenFileName));
                }

                var infos = conversionInfoObj.ConversionPackageProgressInfos;
                var totalWeight = infos.Sum(packageInfo => packageInfo.CompletionWeight);
                int completionPercentage = 0;
                // With no weight yet, the percentage stays 0 instead of dividing by zero.
                if (totalWeight != 0)
                {
                    // The sums are floats divided before the cast, so the percentage truncates;
                    // for example 3.5 of 7 gives 50, while 6.99 of 7 gives 99.
                    completionPercentage = (int)((infos.Sum(packageInfo => packageInfo.CompletionSumWeight) / totalWeight) * 100);
                }
                this._backgroundWorkerObject.ReportProgress(completionPercentage, conversionInfoObj);
            }
        }

        /// <summary>
        /// Setting the the backgroundworker object to increment the progress bar
        /// for load & discover phase
        /// </summary>
        private void NotifyBackgroundWorker()
        {
            // without this check it causes NullPointerException as this._backgroundWorkerObject can be null 
            if (_backgroundWorkerObject == null)
            {
                return;
            }
            var info = new LoadingDependenciesInfoObject(_filesDiscovered.Count, _filesLoaded.Count);
            // During discovery the percentage is always 0; progress shows only as the file counts
            // in the info object.
            _backgroundWorkerObject.ReportProgress(0, info);
        }

        /// <summary>
        /// Add the file to the _filesDiscovered dictionary
        /// </summary>
        private void FileDiscovered(string file)
        {
            // A list lookup is linear, so checking for duplicates costs more as the number of
            // files grows.
            if (!_filesDiscovered.Contains(file))
            {
                _filesDiscovered.Add(file);
            }
        }

        /// <summary>
        /// Add the file to the _filesLoaded dictionary
        /// </summary>
        private void FileLoaded(string file)
        {
            if (!_filesLoaded.Contains(file))
            {
                _filesLoaded.Add(file);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clear all the dictionaries storing the state of the conversion process
        /// </summary>
        public void Reset()
        {
            // Clears all state for a new run, including Host, which must be set again before the
            // next load phase ends.
            _conversionPackageProgressInfo.Clear();
            _dependenciesLoaded = false;
            _filesLoaded.Clear();
            _filesDiscovered.Clear();
            this.Host = null;
        }

        /// <summary>
        /// All three static subscriptions made in the constructor are removed here.
        /// </summary>
        public void ResetBackgroundWorker()
        {
            _backgroundWorkerObject = null;
            ConversionPackage.ConversionPackageStateChanged -=
              new EventHandler<ConversionPackageEventArgs>(ConversionPackageStateChanged);
            ConversionPackage.ConversionPackageChangedOutputPath -=
                new EventHandler<ConversionPackageEventArgs>(ConversionPackageChangedOutputPath);
            ConversionPackage.ConversionReportWrittenToDisk -=
                new EventHandler<ConversionOutputWriterEventArgs>(this.ConversionReportWrittenToDisk);
        }

        #endregion

        #region Private members
        /// <summary>
        /// Reference to the background worker object to increment the progress bar
        /// of the conversion wizard
        /// </summary>
        private BackgroundWorker _backgroundWorkerObject;

        /// <summary>
        /// Boolean used to check if the dependencies have been loaded
        /// </summary>
        private bool _dependenciesLoaded;

        /// <summary>
        /// Stores information about the progress of convert of
        /// each project (conversion package) being currently converted.
        /// </summary>
        private readonly Dictionary<string, ConversionPackageProgressInfo> _conversionPackageProgressInfo = new Dictionary<string, ConversionPackageProgressInfo>();

        private readonly IList<string> _filesDiscovered = new List<string>();

        private readonly IList<string> _filesLoaded = new List<string>();

        private IPhaseEvaluation _conversionPhaseEvaluation;

        private IPhaseEvaluation _loadPhaseEvaluation;
        #endregion

        /// <summary>
        /// Gets or sets a reference to the host used during the import process.
        /// </summary>
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }
    }
}
