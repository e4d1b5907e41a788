using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes.Interop;
using NationalInstruments.Restricted.Matlab.Design;
using NationalInstruments.Restricted.Matlab.Interop;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Implements an in-place importer for MATLAB .mat files.
    /// </summary>
    [Export(typeof(NationalInstruments.DataManagement.Design.IImportData))]
    public class MatlabImporter : NationalInstruments.DataManagement.Design.IImportData
    {
        private const string ImportFunction = "niifm.LoadMat";

        /// <summary>
        /// Gets the file extension around which this importer is built.
        /// </summary>
        public string FileExtension
        {
            get { return ".mat"; }
        }

        /// <summary>
        /// Gets a value indicating whether this importer can be cancelled.
        /// </summary>
        public bool CanCancel
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating how highly this importer is to be weighted.
        /// </summary>
        public double Weight
        {
            get { return 0.8; }
        }

        /// <summary>
        /// Gets an indication if the given file can be imported.
        /// </summary>
        /// <param name="path">The path to the file to import.</param>
        /// <returns>True if the file can be imported.</returns>
        public bool CanImport(string path)
        {
            // Every path is accepted, and unreadable files surface during import as IOException.
            return true;
        }

        /// <summary>
        /// Imports a data file into the given data project.
        /// </summary>
        /// <param name="project">The data project into which to import the data.</param>
        /// <param name="path">The path to the file to import.</param>
        /// <param name="token">A cancellation token to observe while waiting for the task to complete.</param>
        /// <returns>A task representing the created elements.</returns>
        public Task<IEnumerable<Envoy>> ImportDataAsync(Project project, string path, CancellationToken token)
        {
            return project.Host.GetSharedExportedValue<IScheduledActivityManager>()
                .RunActivityAsync(
                    ActivityResourceAffinities.ForegroundWorker,
                    AsyncTaskPriority.Normal,
                    "DoImportDataAsync",
                    () => DoImportDataAsync(project, path, token));
        }

        private async Task<IEnumerable<Envoy>> DoImportDataAsync(Project project, string path, CancellationToken token)
        {
            object[] result = null;
            // A token already cancelled skips MATLAB and returns an empty sequence rather than
            // throwing.
            if (!token.IsCancellationRequested)
            {
                // Import data into MATLAB
                ICompositionHost host = project.Host;
                // The registration ends when the load returns, so a later cancel is not forwarded
                // to the MATLAB session.
                using (token.Register(() => MatlabSessionManager.CancelRunningMatlabCall(host)))
                {
                    // Stays null when the session call was abandoned under the HResult case below,
                    // so nothing is shown or reported.
                    result = LoadDataFileInMatlab(path, host);
                }
            }

            // Show imported variables
            IEnumerable<Envoy> envoys = Enumerable.Empty<Envoy>();
            if (result != null)
            {
                // The results are read by position: 0 escaped values, 1 ids, 2 variables MATLAB
                // skipped, 3 fatal errors.
                var varNames = ((object[,])result[0]).MatlabRowVectorToArray<object>();
                var varIds = ((object[,])result[1]).MatlabRowVectorToArray<string>();
                // The ids name the data elements; the values at 0 are no strings.
                AssertNamesAreUnique(varIds);

                var varsNotImported = ((object[,])result[2]).MatlabRowVectorToArray<string>().ToList();
                var errorsEncountered = ((object[,])result[3]).MatlabRowVectorToArray<string>();

                // This is checked before any conversion, so a fatal script error shows nothing,
                // and only the first message is reported.
                if (errorsEncountered.Length > 0)
                {
                    // The script encountered a fatal error while loading the data
                    throw new IOException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ImportFailure_MatlabError, errorsEncountered[0]));
                }
                Debug.Assert(varIds.Length == varNames.Length, "Number of response variables in Matlab script is not the right length");

                List<DataElement> imported = new List<DataElement>();
                for (int j = 0; j < varNames.Length; j++)
                {
                    // Cancelling here discards everything converted so far, because nothing has
                    // reached the data pane yet.
                    token.ThrowIfCancellationRequested();

                    try
                    {
                        // Convert received COM types into native types
                        var data = ComDataHelpers.UnescapeForCom(varNames[j]);
                        imported.Add(new DataElement(data.Key, varIds[j], data.Value));
                    }
                    catch (InvalidDataException)
                    {
                        // A variable that fails conversion is reported by id alongside those
                        // MATLAB skipped, and the rest still import.
                        varsNotImported.Add(varIds[j]);
                    }
                }

                token.ThrowIfCancellationRequested();
                // Envoys are shown before the partial-success check throws, so the caller sees a
                // faulted task even though some data appeared.
                envoys = await ShowDataOnDataPaneAsync(project, imported);
                ReportIfPartialSuccess(varsNotImported);
            }

            return envoys;
        }

        private object[] LoadDataFileInMatlab(string path, ICompositionHost host)
        {
            object[] result = null;
            try
            {
                // Import the mat file in MATLAB as variables
                using (var session = MatlabSessionManager.BeginExclusiveAccess(host))
                {
                    // The exclusive session is held only for this call and is released before
                    // conversion starts.
                    result = session.RunFunction(ImportFunction, 5, path).ToArray();
                }
            }
            catch (SystemException e)
            {
                // unchecked is needed because the constant exceeds int.MaxValue; every other
                // SystemException becomes a generic import failure.
                if (e.HResult != unchecked((int)0x80010002))
                {
                    // Off-script error
                    throw new IOException(LocalizedStrings.ImportFailure_Unknown, e);
                }
                // else user closed MATLAB, quietly abort import
            }
            catch (MatlabInteropException e)
            {
                // MATLAB's own message is kept so the user sees the script's error text.
                throw new IOException(e.Message, e);
            }

            return result;
        }

        private async Task<IEnumerable<Envoy>> ShowDataOnDataPaneAsync(Project project, List<DataElement> imported)
        {
            // An empty list returns without switching to the UI thread.
            if (imported.Any())
            {
                // Switch back to the UI thread to create and show the envoys on the data pane
                await project.Host.ContinueOnUI(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "ShowDataOnDataPaneAsync");
                IDataPaneProvider dataPane = project.Host.GetSharedExportedValue<IDataPaneProvider>();
                return (await dataPane.CaptureDataElementsAsync(project, imported)).ToEnumerable();
            }

            return Enumerable.Empty<Envoy>();
        }

        private void ReportIfPartialSuccess(IEnumerable<string> remaining)
        {
            // A partial import is reported by throwing rather than by the return value.
            if (remaining.Any())
            {
                // Inform the user that variables were loaded from the mat file but not in the project
                string list = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), remaining);
                throw new IOException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ImportFailure_PartialSuccess, list));
            }
        }

        /// <summary>
        /// Release builds drop this call, including building its argument on the caller's side.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertNamesAreUnique(string[] names)
        {
            string details = string.Concat("All names: ", string.Join(", ", names));
            Debug.Assert(names.Distinct().Count() == names.Length, "Duplicate names for importer envoys were detected", details);
        }
    }
}
