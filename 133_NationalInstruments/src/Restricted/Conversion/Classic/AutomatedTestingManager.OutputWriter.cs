using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Restricted.Conversion.ConversionReport;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    public abstract class BaseOutputWriter : System.IDisposable
    {
        /// <summary>
        /// Called once per converted file; writers either write immediately or keep the data until
        /// EndTestResults.
        /// </summary>
        public abstract void Output(ConversionPackage package,
            LVPath path,
            LVPath nextGenFilePath,
            QualifiedName nextGenFileQualifiedName,
            DateTime startTime,
            DateTime endTime,
            IMessageLog messageLog);

        /// <summary>
        /// Utility method that ensures that we create the appropriate directory path and file stream using the path.
        /// If the file stream already exists, we just use that instead.
        /// </summary>
        /// <param name="package">The conversion package responsible for this file stream.</param>
        /// <param name="fileStreams">The collection of filestreams. This should be a class member in the calling class.</param>
        /// <param name="filePath">Path to open for the file stream.</param>
        /// <returns>A filestream that may or may not be newly created. Null if unable to create directories or file stream.</returns>
        public static FileStream GetOrCreateFileStream(ConversionPackage package, Dictionary<ConversionPackage, FileStream> fileStreams, string filePath)
        {
            FileStream fileStream = null;
            // A stream is opened once per package and reused afterward; the caller's dictionary
            // owns the open streams.
            if (!fileStreams.TryGetValue(package, out fileStream))
            {
                // Unable to create all directories for the file, return null. This should only occur in really bad cases.
                if (!ConversionReportHelper.TryCreateDirectoryIfNeeded(LongPath.GetDirectoryName(filePath)))
                {
                    return null;
                }
                else
                {
                    try
                    {
                        // FileMode.Create truncates any report already at this path.
                        fileStream = LongPathFile.Open(filePath, FileMode.Create);
                        fileStreams[package] = fileStream;
                    }
                    catch (PathTooLongException)
                    {
                        // The file path may be too long to create a directory or a file stream on/for.
                        // In that case, just stop trying to create it.
                        return null;
                    }
                }
            }

            return fileStream;
        }

        public virtual void BeginTestRun()
        {
        }

        public virtual void EndTestRun()
        {
        }
        /// <summary>
        /// Standard dispose pattern; subclasses release resources in Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual void EndTestResults()
        {
        }

        public virtual void OutputPassFailEntries(IEnumerable<ConversionEntry> allEntries)
        {
        }

        public virtual void EndTestRun(ConversionPackage package)
        {

        }
        
        /// <summary>
        /// Method to clean up all data.
        /// </summary>
        public virtual void CleanUp()
        {

        }
        
        /// <summary>
        /// Provide the weight for the current writer to update the progress bar
        /// </summary>
        public virtual float GetWeightForProgressInformation()
        {
            // Zero means the writer adds nothing to the progress bar.
            return 0.0f;
        }
    }

}
