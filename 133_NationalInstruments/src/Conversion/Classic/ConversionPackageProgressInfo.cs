using System;
using System.Linq;

using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core.IO;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.ConversionWizard;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Data structure to store progress information of a project conversion (package)
    /// </summary>
    public class ConversionPackageProgressInfo
    {
        #region Public Members etc.
        #region Public Properties
        /// <summary>
        /// Set by the helper after each package state event and by WritingReportsToDisk.
        /// </summary>
        public ConversionPackageState PackageState { get; set; }

        /// <summary>
        /// Check's whether the conversion has completed with warnings
        /// </summary>
        public bool HasWarnings
        {
            // Counts of warnings and errors only ever increase, and are never reset on an
            // instance.
            get { return _completedWithWarningsCount != 0; }
        }

        /// <summary>
        /// Check's whether the conversion has failed
        /// </summary>
        public bool HasErrors
        {
            get { return _completedErrorCount != 0; }
        }

        /// <summary>
        /// This property returns the product of the files completed and their respective dependencies
        /// </summary>
        public float CompletionSumWeight
        {
            get
            {
                // This is the numerator: in-progress entries scaled by their phase value, plus one
                // for each finished file, plus the weight of writers that have finished.
                return this.EvaluateCompletedConversionWeight();
            }
        }

        /// <summary>
        /// This property returns the total number of files and there respective dependencies
        /// </summary>
        public float CompletionWeight
        {
            get
            {
                // This is the denominator: one for each in-progress or finished file, plus all
                // writer weight; for example 2 in progress, 3 done and writer weight 1 gives 6.
                return this.EvaluateTotalConversionWeight();
            }
        }

        /// <summary>
        /// This property returns the fraction of the total conversion done
        /// </summary>
        public float CompletionPercent
        {
            get
            {
                float current = this.CompletionWeight;
                // Returns a fraction from 0 to 1, not a value scaled by 100.
                if(current != 0)
                    return this.CompletionSumWeight/current;
                else
                    return 0;
            }
        }


        /// <summary>
        /// This is a flag to check weather we are currently in the load phase(False) or dependency(True) 
        /// of the conversion process
        /// </summary>
        public bool DoneWithLoadPhase { get; set; }
        #endregion

        #region Public Members
        public bool ConversionPackageFailed { get; private set; }

        public LVPath CurrentGenProjectPath { get; private set; }

        /// <summary>
        /// Gets or sets the number of output writers
        /// </summary>
        public int NoOfOutputWriters { get; set; }

        /// <summary>
        /// Gets
        /// </summary>
        public LVPath NextGenProjectPath { get; private set; }

        /// <summary>
        /// Gets
        /// </summary>
        public string NextGenFileName { get; private set; }

        /// <summary>
        /// Gets
        /// </summary>
        public string PackageId { get; private set; }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Writer weights start at 0 until SetOutputWritersWeight runs when the load phase ends.
        /// </summary>
        internal ConversionPackageProgressInfo(LVPath currentGenProjectPath, LVPath nextGenProjectPath, string nextGenFileName, string packageId, IPhaseEvaluation phaseEvaluation)
        {
            this.CurrentGenProjectPath = currentGenProjectPath;
            this.NextGenProjectPath = nextGenProjectPath;
            this.NextGenFileName = nextGenFileName;
            this.PackageId = packageId;
            _phaseEvaluation = phaseEvaluation;
            _outstandingOutputWritersWeight = 0;
            _completedOutputWritersWeight = 0;
        }

        #endregion

        #region Private Members

        // Storing the conversion info using a dictionary of the current gen paths
        private readonly System.Collections.Concurrent.ConcurrentDictionary<LVPath, ConversionEntry> _conversionEntriesInProgress = new System.Collections.Concurrent.ConcurrentDictionary<LVPath, ConversionEntry>();

        /// <summary>
        /// Weight of all the output writers that are yet to write the output.
        /// </summary>
        private float _outstandingOutputWritersWeight;

        /// <summary>
        /// Weight of all the output writers that have finished writing the output.
        /// </summary>
        private float _completedOutputWritersWeight;
        /// <summary>
        /// The sum of total numbers of files which have entered the conversion process and have completed successfully
        /// </summary>
        private int _completedSuccessfullyCount;

        /// <summary>
        /// Total number of files which have entered one phase of conversion and have failed 
        /// </summary>
        private int _completedErrorCount;

        /// <summary>
        /// Total number of files which have completed conversion with warnings.
        /// </summary>
        private int _completedWithWarningsCount;

        /// <summary>
        /// Provides the number of instructions that would be executed when a start(load) instruction 
        /// is given to a VI 
        /// </summary>
        private IPhaseEvaluation _phaseEvaluation;
        #endregion

        #region Public Methods
        /// <summary>
        /// Add or updates the status of a file in the progress tracker 
        /// </summary>
        public void AddOrUpdateEntry(ConversionEntry entry)
        {
            ConversionEntry dummy;
            // An aborted entry counts as an error and leaves the in-progress set, whatever its
            // phase is.
            if (entry.Aborted)
            {
                _completedErrorCount++;
                _conversionEntriesInProgress.TryRemove(entry.ClassicFileDiskPath, out dummy);
                return;
            }
            switch (entry.Phase)
            {
                case ConversionPhase.Complete:
                    // Failure takes precedence over warnings; ReviewRequired and ManualFix count
                    // as warnings.
                    if (entry.ErrorLog.Messages.Any(ConversionMessage.IsFailure))
                    {
                        _completedErrorCount++;
                    }
                    else if (entry.ErrorLog.Messages.Any(message => message.Level == MessageLevel.ReviewRequired || message.Level == MessageLevel.ManualFix))
                    {   
                        _completedWithWarningsCount++;
                    }
                    else
                    {   
                        _completedSuccessfullyCount++;
                    }
                    _conversionEntriesInProgress.TryRemove(entry.ClassicFileDiskPath, out dummy);
                    break;
                default:
                    // Keyed by disk path, so repeated updates for the same file replace one entry
                    // instead of adding more.
                    _conversionEntriesInProgress[entry.ClassicFileDiskPath] = entry;
                    break;
            }
        }

        /// <summary>
        /// Call this to indicate that the conversion of this package has completed successfully
        /// </summary>
        public void MarkAsComplete(ConversionPackage conversionPackage)
        {
            // Files still in progress are counted as successful when the package is saved.
            _completedSuccessfullyCount = _completedSuccessfullyCount + _conversionEntriesInProgress.Count();
            _conversionEntriesInProgress.Clear();
        }

        /// <summary>
        /// Call this to indicate that the conversion of this package has failed.
        /// Any files still in progress are flushed out and counted as failed.
        /// 
        /// Use this method to update the conversion percentage in the event that a conversion fails.
        /// </summary>
        public void MarkAsFailed(ConversionPackage conversionPackage)
        {
            CurrentGenProjectPath = conversionPackage.CurrentGenProjectPath;
            NextGenFileName = conversionPackage.NextGenFileName;
            ConversionPackageFailed = true;
            _completedErrorCount = _completedErrorCount + _conversionEntriesInProgress.Count();
            _conversionEntriesInProgress.Clear();
        }

        /// <summary>
        /// Update the NextGen project path. This method should be called when we get an update 
        /// ConversionPackageChangedOutputPath event.This should happen when a NextGen project is saved.
        /// </summary>
        public void UpdateProjectPath(ConversionPackage conversionPackage)
        {
            NextGenProjectPath = conversionPackage.NextGenProjectPath;
            NextGenFileName = conversionPackage.NextGenFileName;
        }

        /// <summary>
        /// Call this to signify that the load phase has ended and we now have a general idea
        /// about the total number of files and there dependencies
        /// </summary>
        public void MarkAsDoneWithLoadPhase()
        {
            this.DoneWithLoadPhase = true;
        }

        /// <summary>
        /// Call this to indicate that output writer has written to the disk.
        /// </summary>
        internal void MarkAsReportWrittenToDisk(float weight)
        {
            // Total writer weight stays the same; the weight only moves between outstanding and
            // completed.
            _completedOutputWritersWeight += weight;
            _outstandingOutputWritersWeight -= weight;
        }

        public override string ToString()
        {
            return (CurrentGenProjectPath != null ? LVPathHelper.LVPathToString(CurrentGenProjectPath) : string.Empty) + " " + CompletionSumWeight + "/" + CompletionWeight;
        }

        /// <summary>
        /// Call this to update the Progress Reporter to be used
        /// </summary>
        public void SetProgressReporter(IPhaseEvaluation phaseEvaluation)
        {
            _phaseEvaluation = phaseEvaluation;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Evaluates for the total work done of the conversion package so far 
        /// </summary>
        private float EvaluateCompletedConversionWeight()
        {
            // An in-progress entry adds phase value times Weight, while the total counts it as 1,
            // so the percentage assumes this product stays within 1.
            float conversionEntriesWeight = _conversionEntriesInProgress.Sum(c => (_phaseEvaluation.EvaluatePhaseValue(c.Value) * c.Value.Weight));
            return conversionEntriesWeight + _completedErrorCount + _completedSuccessfullyCount + _completedWithWarningsCount + _completedOutputWritersWeight;
        }

        /// <summary>
        /// Evaluates for the total work to be done by the conversion package
        /// </summary>
        private float EvaluateTotalConversionWeight()
        {
            return _conversionEntriesInProgress.Count() + _completedErrorCount + _completedSuccessfullyCount + _completedWithWarningsCount + _outstandingOutputWritersWeight + _completedOutputWritersWeight;
        }

        internal void SetOutputWritersWeight(float outputWritersWeight)
        {
            // Replaces the outstanding weight outright; weight already completed is kept.
            _outstandingOutputWritersWeight = outputWritersWeight;
        }
        #endregion
    }
}
