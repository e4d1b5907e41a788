using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Base for report writers. Derived classes write per-file logs through
    /// OutputMessageLogInPackage and can hook the completion callbacks. Dispose is sealed in
    /// practice: override Dispose(bool) instead.
    /// </summary>
    public abstract class BaseOutputWriter : IDisposable
    {
        public abstract void OutputMessageLogInPackage(ConversionPackage package, LVPath path, LVPath nextGenFilePath, QualifiedName nextGenFileQualifiedName,
            DateTime startTime, DateTime endTime, IMessageLog messageLog);

        /// <summary>
        /// For each package, the derived writer's hook runs before the package is told its report
        /// is on disk. This order keeps progress from advancing for a report not yet written. An
        /// empty sequence does nothing.
        /// </summary>
        public void OnAllConversionPackagesComplete(IEnumerable<ConversionPackage> conversionPackages)
        {
            foreach (var package in conversionPackages)
            {
                OnConversionPackageComplete(package);
                package.OnReportWrittenToDisk(WeightForProgressInformation);
            }
        }

        /// <summary>
        ///     Dispose will call the dispose overload with true to perform safe cleanup. This should not be overriden by derived classes.
        /// </summary>
        public void Dispose()
        {
            // GC.SuppressFinalize follows Dispose(true), so a derived finalizer does not repeat
            // cleanup that already ran.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The derived classes should override this protected overload if they need to clean up logs or similar resources. Note: please call the base dispose overload at the end if you need to override this
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual void OnConversionComplete()
        {
        }

        public virtual void OnAllConversionEntriesComplete(IEnumerable<ConversionEntry> allEntries)
        {
        }

        /// <summary>
        /// Called after a package is completed and before a user is sent a message if the package finished all of its entries in a faulted or cancelled state. If your output writer doesn't support reporting per-package,
        /// the best you can do is act on the package and relevant conversions as a group when this event is called.
        /// </summary>
        /// <param name="package"></param>
        protected virtual void OnConversionPackageComplete(NationalInstruments.Conversion.Classic.Runner.ConversionPackage package)
        {
        }

        /// <summary>
        /// Clean up any temporay resources created by derived classes
        /// </summary>
        public virtual void CleanUp()
        {
            
        }

        /// <summary>
        /// This is the percent weight which the output writer contributes to the progress of the conversion process.
        /// For the purpose of this weight, imagine the process of starting the conversion, performing the conversion,
        /// and generating the conversion report with a combined maximum progress of 1.0.
        /// This number is the percent that the report takes out of that 1.0.
        /// </summary>
        public virtual float WeightForProgressInformation => 0;
    }
}
