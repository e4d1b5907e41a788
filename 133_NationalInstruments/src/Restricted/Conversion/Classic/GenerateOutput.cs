using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    // the reporting writers' base (the automated-testing manager's writer base of the same name stands in NationalInstruments.Restricted.Conversion.Classic)
    using ReportingOutputWriter = NationalInstruments.Conversion.Classic.Reporting.BaseOutputWriter;

    /// <summary>
    /// Generates the message log report.
    /// </summary>
    [Export(typeof(GenerateOutput))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GenerateOutput : IResetState
    {
        /// <summary>
        /// Gets/sets the <see cref="ICompositionHost"/> used for Dependency Injection.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Contains the concrete <see cref="BaseOutputWriter"/> instances that generate the output.
        /// </summary>
        private ReportingOutputWriter[] _outputWriters;

        /// <summary>
        /// A set of packages that have completed -- we need this set to pass along to implementations at the end of the message log
        /// </summary>
        private readonly HashSet<ConversionPackage> _packagesProcessed = new HashSet<ConversionPackage>();

        /// <summary>
        /// Gets the output writers
        /// </summary>
        private IEnumerable<ReportingOutputWriter> OutputWriters
        {
            get
            {
                // Writers are resolved from the host on first use and cached; the cache is dropped
                // by ClearOutputWriters, so the next access builds a fresh set from the host.
                if (_outputWriters == null)
                {
                    _outputWriters =
                        Host.GetExports<ReportingOutputWriter>().Select(export => export.Value).ToArray();
                }
                return _outputWriters;
            }
        }

        /// <summary>
        /// Gets the total progress contribution that the OutputWriters want for progress information.
        /// </summary>
        public float TotalWeightOfOutputWriters => OutputWriters.Sum(outputWriter => outputWriter.WeightForProgressInformation);

        /// <summary>
        /// Releases the output writers held by this <see cref="GenerateOutput"/>
        /// </summary>
        /// <param name="disposing">Whether this dispose is from a source that also disposed of managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            // only cleanup managed resources
            if (disposing)
            {
                // Writers are disposed only on the managed path, because they are managed objects
                // themselves.
                ClearOutputWriters();
            }
        }

        /// <summary>
        /// Tells the listener to output the <see cref="IMessageLog"/> in the given package
        /// </summary>
        public virtual void OutputMessageLogInPackage(ConversionPackage package, LVPath path, LVPath nextGenFilePath,
                          QualifiedName nextGenFileQualifiedName, DateTime startTime, DateTime endTime, IMessageLog messageLog)
        {
            // The set is unsynchronized, so this relies on report generation running on one thread
            // after conversion; a package reported twice is stored once.
            _packagesProcessed.Add(package); // Don't need a lock because we synchonously generate the report after all conversion is complete
            // Every writer sees every package in the order writers were exported.
            foreach (ReportingOutputWriter outputWriter in OutputWriters)
            {
                outputWriter.OutputMessageLogInPackage(package, path, nextGenFilePath, nextGenFileQualifiedName, startTime, endTime, messageLog);
            }
        }

        /// <summary>
        /// Tells the output writers to complete any operations that are appropriate at the end of conversion.   For
        /// example, they may write their messages to disk, or do a summary calculation at the end of the conversion
        /// process
        /// </summary>
        internal void FinalizeReports(IEnumerable<ConversionEntry> allEntries)
        {
            // Each writer gets the three calls in this order: packages, then entries, then
            // completion, before the next writer starts, so a writer's completion step can rely on
            // the summaries it just received.
            foreach (ReportingOutputWriter outputWriter in OutputWriters)
            {
                // This passes the live set, not a copy, so writers should not keep it past
                // ResetState, which clears it.
                outputWriter.OnAllConversionPackagesComplete(_packagesProcessed);
                outputWriter.OnAllConversionEntriesComplete(allEntries);
                outputWriter.OnConversionComplete();
            }
        }

        /// <summary>
        /// Cleanup any temporary artifacts that need to be removed from the disk.
        /// </summary>
        public virtual void CleanUp()
        {
            foreach (ReportingOutputWriter outputWriter in OutputWriters)
            {
                outputWriter.CleanUp();
            }
        }

        /// <summary>
        /// An implementation of this interface to reset any needed state
        /// </summary>
        void IResetState.ResetState()
        {
            // Clearing both the package set and the writers lets the shared instance start a new
            // conversion without reports from the previous run.
            _packagesProcessed.Clear();
            ClearOutputWriters();
        }

        /// <summary>
        /// Clears the reference to the OutputWriter set.
        /// </summary>
        private void ClearOutputWriters()
        {
            if (_outputWriters != null)
            {
                // Writers are disposed before the reference is dropped so each is released exactly
                // once.
                foreach (ReportingOutputWriter item in _outputWriters)
                    item.Dispose();

                _outputWriters = null;
            }
        }
    }
}
