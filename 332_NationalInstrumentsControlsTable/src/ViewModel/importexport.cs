using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// The import and export class allow for the import and export of csv files for a given table.
    /// </summary>
    public static class ImportExport
    {
        #region static method (public)

        /// <summary>
        /// Exports a given table to a csv file, using passed unique ID func and/or file path.
        /// </summary>
        /// <param name="table">The table to export.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        /// <param name="filePath">The file path to the csv file to save.</param>
        public static void ExportToCsv(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc, string filePath)
        {
            // A null path means the user is asked for one. Dismissing the dialog ends the export
            // before any file is created.
            if (filePath == null)
            {
                SaveFileDialog saveDialog = new SaveFileDialog
                {
                    Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.CsvFiles_FilterName, ".csv"),
                    FilterIndex = 1,
                };

                bool? result = saveDialog.ShowDialog();
                if (result == true)
                {
                    filePath = saveDialog.FileName;
                }
                else
                {
                    return;
                }
            }

            // The writer stays open until the modal progress window closes, because ShowDialog
            // below blocks inside this using block.
            using (StreamWriter fileWriter = FileOpenWriter(filePath))
            {
                // A null writer means opening failed and a message has already been shown.
                if (fileWriter == null)
                {
                    return;
                }

                // Set up BackgroundWorker (worker) and ImportExportProgressWindow (progressWindow).
                BackgroundWorker worker = new BackgroundWorker();
                // The window is created before the handlers, because the lambdas capture it.
                ImportExportProgressWindow progressWindow = new ImportExportProgressWindow(worker, false);
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;

                // Event handlers for BackgroundWorker (worker).
                worker.DoWork += (obj, e) =>
                {
                    DoExport(worker, table, uniqueIdFunc, fileWriter);
                };

                worker.ProgressChanged += (obj, e) =>
                {
                    ProgressChangeHandler(progressWindow, e.ProgressPercentage);
                };

                worker.RunWorkerCompleted += (obj, e) =>
                {
                    ExportWorkerFinishedHandler(e, progressWindow);
                };

                // Start BackgroundWorker (worker) and open ImportExportProgressWindow (progressWindow).
                worker.RunWorkerAsync();
                // ShowDialog blocks here until the RunWorkerCompleted handler closes the window,
                // or until the user cancels.
                progressWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Imports values from a given csv file into a table, using the passed unique ID func and/or file path.
        /// </summary>
        /// <param name="table">The table to import to.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        /// <param name="filePath">The file path to the csv file to import from.</param>
        public static void ImportFromCsv(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc, string filePath)
        {
            if (filePath == null)
            {
                OpenFileDialog importDialog = new OpenFileDialog
                {
                    Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.CsvFiles_FilterName, ".csv"),
                    FilterIndex = 1,
                };

                bool? result = importDialog.ShowDialog();
                if (result == true)
                {
                    filePath = importDialog.FileName;
                }
                else
                {
                    return;
                }
            }

            using (StreamReader fileReader = FileOpenReader(filePath))
            {
                if (!FileSetUp(fileReader))
                {
                    return;
                }

                // Set up BackgroundWorker (worker) and ImportExportProgressWindow (progressWindow).
                BackgroundWorker worker = new BackgroundWorker();
                ImportExportProgressWindow progressWindow = new ImportExportProgressWindow(worker, true);
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;

                // Event handlers for BackgroundWorker (worker).
                worker.DoWork += (obj, e) =>
                {
                    DoImport(worker, e, table, uniqueIdFunc, fileReader, progressWindow);
                };

                worker.ProgressChanged += (obj, e) =>
                {
                    ProgressChangeHandler(progressWindow, e.ProgressPercentage);
                };

                worker.RunWorkerCompleted += (obj, e) =>
                {
                    ImportWorkerFinishedHandler(e, table, progressWindow);
                };

                // Start BackgroundWorker (worker) and open ImportExportProgressWindow (progressWindow).
                worker.RunWorkerAsync();
                progressWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Exports a given table to a csv file (prompts user with save dialog).
        /// </summary>
        /// <param name="table">The table to export.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        public static void ExportToCsv(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc)
        {
            ExportToCsv(table, uniqueIdFunc, null);
        }

        /// <summary>
        /// Imports values from a given csv file into a table.
        /// </summary>
        /// <param name="table">The table to import to.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        public static void ImportFromCsv(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc)
        {
            ImportFromCsv(table, uniqueIdFunc, null);
        }

        #endregion

        #region class ImportExportResult (private)

        /// <summary>
        /// Private class used to hold all state of import and export operations.
        /// </summary>
        private class ImportExportResult
        {
            // Initializes all member variables of the ImportExportResult class.
            public ImportExportResult()
            {
                ChangesInFile = new Collection<Tuple<ColumnDescriptor, int, object>>();
                ParseFailures = new Collection<ParseFailure>();
            }

            // List of changes made to be applied when import has finished.
            public Collection<Tuple<ColumnDescriptor, int, object>> ChangesInFile { get; }

            // All parse failures/errors that were generated during import and export.
            public Collection<ParseFailure> ParseFailures { get; }
        }

        #endregion

        #region static helper methods (private)

        /// <summary>
        /// Performs an export of a given table to a csv file.
        /// </summary>
        /// <param name="worker">The BackgroundWorker object for the export operation.</param>
        /// <param name="table">The table to import to.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        /// <param name="fileWriter">The stream writer to write the export data to.</param>
        private static void DoExport(
            BackgroundWorker worker,
            ITableViewModel table,
            Func<ITableViewModel, int, string> uniqueIdFunc,
            StreamWriter fileWriter)
        {
            // Line 1 holds the instructions and line 2 holds the header. The import skips line 1
            // in FileSetUp and reads line 2 as the column names.
            string buildCsv = LocalizedStrings.ExportInstructions;
            buildCsv += "\n";

            // Set up CSV header (instructions and column names).
            buildCsv += LocalizedStrings.ImportExport_CsvFiles_UniqueIdentifier_ColumnTitle + ",";
            // Aggregate without a seed throws InvalidOperationException on an empty sequence, so
            // the table needs at least one column.
            buildCsv += table.AllColumns.Select(columnDesc => columnDesc.Column.DisplayName)
                .Aggregate((working, next) => working + "," + next);
            buildCsv += "\n";

            // Add each row.
            for (int row = 0; row < table.TotalRowCount; row++)
            {
                // The row ID is always the first field. The import looks it up through
                // currentRow[0].
                buildCsv += uniqueIdFunc(table, row) + ",";
                // Every value is followed by a comma, and a null value becomes an empty field. For
                // example, ID "A" with values 1 and null gives "A,1,,".
                buildCsv = table.AllColumns.Aggregate(buildCsv, (current, columnDesc) => current + (table.GetValue(columnDesc.Column, row) != null ? table.GetValue(columnDesc.Column, row) + "," : ","));
                buildCsv += "\n";

                // Write to file if we need to free some memory or we've reached the end.
                if (row % 1000 == 0 || row == table.TotalRowCount - 1)
                {
                    fileWriter.Write(buildCsv);
                    buildCsv = string.Empty;
                }

                // Cancel if needed.
                if (worker != null && worker.CancellationPending)
                {
                    break;
                }

                // Report progress.
                if (worker != null && row % 300 == 0)
                {
                    // Progress is reported every 300 rows. For example, row 600 of 2000 reports
                    // 600 * 100 / 2000 = 30.
                    worker.ReportProgress(row * 100 / table.TotalRowCount);
                }
            }
        }

        /// <summary>
        /// Performs an import of a given table from a csv file.
        /// </summary>
        /// <param name="worker">The BackgroundWorker object for the import operation.</param>
        /// <param name="e">The event args that receive the import result.</param>
        /// <param name="table">The table to import to.</param>
        /// <param name="uniqueIdFunc">A function taking a table and a row and returning a unique row string.</param>
        /// <param name="fileReader">The stream reader to read the import data from.</param>
        /// <param name="progressDialog">The progress window for the import operation.</param>        
        private static void DoImport(
            BackgroundWorker worker,
            DoWorkEventArgs e,
            ITableViewModel table,
            Func<ITableViewModel, int, string> uniqueIdFunc,
            StreamReader fileReader,
            ImportExportProgressWindow progressDialog)
        {
            ImportExportResult result = new ImportExportResult();

            // Determine relative column ordering for each line.
            Dictionary<string, int> columnOrder = DetermineColumnOrder(table, fileReader.ReadLine().Split(','));

            // Find row numbers of each unique string in the table.
            Dictionary<string, int> uniqueNames = UniqueRowNum(table, uniqueIdFunc);

            // Check for changes and/or parse errors for each line.
            int rowInFile = 3;
            while (!fileReader.EndOfStream)
            {
                string[] currentRow = fileReader.ReadLine().Split(',');

                // Check if the unique string exists.
                if (!uniqueNames.ContainsKey(currentRow[0]))
                {
                    result.ParseFailures.Add(new ParseFailure(rowInFile, currentRow[0]));
                }
                else
                {
                    List<string> badColumns = new List<string>();

                    // Check for changes in each column for this row.
                    int tableRow = uniqueNames[currentRow[0]];
                    CheckRowInTable(table, currentRow, tableRow, columnOrder, ref result);

                    // Generate a parse error if needed.
                    if (badColumns.GetLength() != 0)
                    {
                        var parseFailure = new ParseFailure(rowInFile, badColumns.ToArray(), currentRow[0]);
                        result.ParseFailures.Add(parseFailure);
                        progressDialog?.ShowError(parseFailure);
                    }
                }

                // Cancel if needed.
                if (worker != null && worker.CancellationPending)
                {
                    // A cancelled import returns an empty result, so none of the changes gathered
                    // so far are applied.
                    result = new ImportExportResult();
                    e.Cancel = true;
                    break;
                }

                // Report Progress of import.
                if (worker != null && rowInFile % 300 == 0 && rowInFile < table.TotalRowCount)
                {
                    worker.ReportProgress(rowInFile * 100 / table.TotalRowCount);
                }

                // Update row number in file.
                rowInFile++;
            }

            // The result travels through e.Result to RunWorkerCompleted, which runs on the UI
            // thread.
            e.Result = result;
        }

        /// <summary>
        /// Handler for what to do when the progress has changed in the progress window.
        /// </summary>
        /// <param name="progressWindow">The window to modify.</param>
        /// <param name="progress">The percentage of the import that has completed.</param>
        private static void ProgressChangeHandler(ImportExportProgressWindow progressWindow, int progress)
        {
            // Update the progress bar.
            progressWindow.UpdateProgressBar(progress);
        }

        /// <summary>
        /// Handler for what to do when the export worker is done.
        /// </summary>
        /// <param name="e">The RunWorkerCompletedEventArgs which may contain an export error.</param>
        /// <param name="progressWindow">The progress window to close.</param>
        private static void ExportWorkerFinishedHandler(RunWorkerCompletedEventArgs e, ImportExportProgressWindow progressWindow)
        {
            progressWindow.Close();
            if (e.Error != null)
            {
                NIMessageBox.Show(e.Error.Message);
            }
        }

        /// <summary>
        /// Handler for what to do when the import worker is done.
        /// </summary>
        /// <param name="e">The RunWorkerCompletedEventArgs which contains the import result.</param>
        /// <param name="table">The table to import to.</param>
        /// <param name="progressDialog">The progress window to close.</param>
        private static void ImportWorkerFinishedHandler(RunWorkerCompletedEventArgs e, ITableViewModel table, ImportExportProgressWindow progressDialog)
        {
            ImportExportResult result = e.Error == null && !e.Cancelled ? e.Result as ImportExportResult : null;
            // The progress window closes before any message or error dialog appears, so the two
            // modal windows never stack.
            progressDialog.Close();
            if (e.Error != null)
            {
                NIMessageBox.Show(e.Error.Message);
            }
            if (result == null)
            {
                return;
            }

            // If there were no errors, just apply the changes.
            if (result.ParseFailures.GetLength() == 0)
            {
                // Let the user know that there were no parse errors.
                NIMessageBox.Show(LocalizedStrings.ImportExport_ImportSuccessfulMessage, string.Empty, NIMessageBoxButton.OK);

                // Display and modify the table.
                MakeChangesToTable(table, result.ChangesInFile);
                return;
            }

            // If errors, ask the user if they want to edit anyway.
            ImportErrorDialog errorPopUp = new ImportErrorDialog(result.ParseFailures);
            // The changes are applied only if the user chooses Continue. Cancel or closing the
            // dialog discards them all.
            bool? popUpResult = errorPopUp.ShowDialog();
            if (popUpResult == true)
            {
                MakeChangesToTable(table, result.ChangesInFile);
            }
        }

        /// <summary>
        /// Applies the changes of a finished import without any further prompt.
        /// </summary>
        /// <param name="e">the RunWorkerCompletedEventArgs which contains the import result.</param>
        /// <param name="table">the Table View Model to import the change to.</param>
        private static void ImportAcceptOnly(RunWorkerCompletedEventArgs e, ITableViewModel table)
        {
            ImportExportResult result = e.Error == null && !e.Cancelled ? e.Result as ImportExportResult : null;
            if (result != null)
            {
                MakeChangesToTable(table, result.ChangesInFile);
            }
        }

        /// <summary>
        /// Makes the changes to a table given a ChangesInFile result.
        /// </summary>
        /// <param name="table">The table to modify.</param>
        /// <param name="changes">The result containing the list of changes to apply to the table.</param>
        internal static void MakeChangesToTable(ITableViewModel table, IEnumerable<Tuple<ColumnDescriptor, int, object>> changes)
        {
            foreach (Tuple<ColumnDescriptor, int, object> change in changes)
            {
                // Item1 is the column, Item2 the table row and Item3 the converted value. Each
                // change is written as a one-row range.
                table.SetValue(change.Item1.Column, change.Item3, EnumerableHelper.Repeat(DataRowRange.CreateSingleRange(change.Item2), 1));
            }
        }

        #region Helper methods - start up and file operations

        /// <summary>
        /// Sets up the file for reading. Assumes one line of debugging info to be thrown out.
        /// </summary>
        /// <param name="inReader">The files input stream.</param>
        /// <returns>True if there is actually data in the file, false otherwise.</returns>
        private static bool FileSetUp(StreamReader inReader)
        {
            if (inReader == null || inReader.EndOfStream)
            {
                return false;
            }

            // The first line is the instructions line written by the export.
            inReader.ReadLine(); // Skip first line of debugging info
            // A file with only one line counts as having no data, and the import stops.
            return (!inReader.EndOfStream); // If we are at end of file there is no data in it.
        }

        /// <summary>
        /// Attempts to open the path as a Stream Writer.
        /// </summary>
        /// <param name="path">The string representing the file path.</param>
        /// <returns>StreamWriter from the given path.</returns>
        private static StreamWriter FileOpenWriter(string path)
        {
            if (path == null)
            {
                return null;
            }

            try
            {
                // This constructor overwrites an existing file and writes UTF-8.
                return new StreamWriter(path);
            }
            catch (UnauthorizedAccessException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_NoDirectoryWritePermissionsErrorMessage);
                return null;
            }
            catch (ArgumentNullException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_NoFileProvidedErrorMessage);
                return null;
            }
            catch (ArgumentException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_InvalidFileNameErrorMessage);
                return null;
            }
            catch (PathTooLongException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_UnsupportedFileErrorMessage);
                return null;
            }
            catch (System.Security.SecurityException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_PermissionDeniedErrorMessage);
                return null;
            }
            catch (IOException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_InvalidFilePathErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Attempts to open the path as a Stream Reader.
        /// </summary>
        /// <param name="path">The string representing the file path.</param>
        /// <returns>StreamReader from the given path.</returns>
        private static StreamReader FileOpenReader(string path)
        {
            if (path == null)
            {
                return null;
            }

            try
            {
                // FileShare.ReadWrite lets the file be read even while another program has it open
                // for writing.
                FileStream inputFile = LongPathFile.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                return new StreamReader(inputFile);
            }
            catch (UnauthorizedAccessException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_NoReadAccessToFolderErrorMessage);
                return null;
            }
            catch (System.Security.SecurityException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_PermissionDeniedErrorMessage);
                return null;
            }
            catch (ArgumentNullException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_NoFileProvidedErrorMessage);
                return null;
            }
            catch (ArgumentException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_InvalidFileNameErrorMessage);
                return null;
            }
            catch (NotSupportedException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_UnsupportedFileErrorMessage);
                return null;
            }
            catch (PathTooLongException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_UnsupportedFileErrorMessage);
                return null;
            }
            catch (IOException)
            {
                NIMessageBox.Show(LocalizedStrings.ImportExport_InvalidFilePathErrorMessage);
                return null;
            }
        }

        #endregion

        #region Helper methods - parsing csv files

        /// <summary>
        /// Converts a string into an Object.
        /// </summary>
        /// <param name="s">The string to convert.</param>
        /// <param name="t">The type of object we should convert the type into.</param>
        /// <param name="converterFunc"> User defined converter function to convert the string to the type. If
        /// provided any built in typed conversions are ignored  </param>
        /// <returns>Value of the Object that was converted.</returns>
        private static object ConvertStringToAny(string s, Type t, Func<string, object> converterFunc = null)
        {
            // A supplied converter takes over completely, even for the types handled below.
            if (converterFunc != null) return converterFunc(s);
            object returnVal = null;
            if (t == typeof(string))
            {
                returnVal = s;
            }
            else if (t == typeof(int))
            {
                // A failed parse yields null, which the caller records as a bad column. Numbers
                // and bools are parsed with the current culture.
                returnVal = int.TryParse(s, out var num) ? num : (int?)null;
            }
            else if (t == typeof(bool))
            {
                returnVal = bool.TryParse(s, out var bol) ? bol : (bool?)null;
            }
            else if (t == typeof(double))
            {
                returnVal = double.TryParse(s, out var doub) ? doub : (double?)null;
            }
            else if (t.IsEnum)
            {
                // Enum names are matched ignoring case. No match, or any unsupported type, gives
                // null.
                returnVal = t.GetEnumNames().Where(name => s.ToLower(CultureInfo.CurrentCulture).Equals(name.ToLower(CultureInfo.CurrentCulture)))
                    .Select(enumName => Enum.Parse(t, enumName)).FirstOrDefault();
            }

            return returnVal;
        }

        /// <summary>
        /// Returns a dictionary that maps column display names to columns indices (0 based) in the imported file
        /// </summary>
        /// <param name="table">The table we are importing the data from.</param>
        /// <param name="firstLine">The array of strings of the first line of our imported csv.</param>
        /// <returns>The dictionary that maps a column name to a column string index.</returns>
        private static Dictionary<string, int> DetermineColumnOrder(ITableViewModel table, string[] firstLine)
        {
            var columnOrder = new Dictionary<string, int>();
            // Header fields must equal a column's DisplayName exactly. A name that appears twice
            // in the header makes Add throw.
            for (int i = 0; i < firstLine.Length; i++)
            {
                foreach (var columnDescriptor in 
                    table.AllColumns.Where(columnDescriptor => firstLine[i].Equals(columnDescriptor.Column.DisplayName)))
                {
                    columnOrder.Add(columnDescriptor.Column.DisplayName, i);
                }
            }
            return columnOrder;
        }

        /// <summary>
        /// Check the row to see what values differ and handle said differences. 
        /// </summary>
        /// <param name="table">The table being imported to.</param>
        /// <param name="currentRow">The raw string array of the current row being operated on (taken from file).</param>
        /// <param name="rowNum">The number of the row being operated on (in the table).</param>
        /// <param name="columnOrder">The dictionary that maps column display names to column indices (0 based) in the file.</param>
        /// <param name="result">The result object.</param>
        private static void CheckRowInTable(ITableViewModel table, string[] currentRow, int rowNum, IReadOnlyDictionary<string, int> columnOrder, ref ImportExportResult result)
        {
            var buildBadColumnString = new List<string>();
            foreach (ColumnDescriptor table1Column in table.AllColumns)
            {
                // Read-only columns are never written, whatever the file holds.
                if (table1Column.IsReadOnly)
                {
                    continue;
                }
                var columnIndex = -1;
                // Make sure csv file actually contains column being worked on.
                if (!columnOrder.TryGetValue(table1Column.Column.DisplayName, out columnIndex) ||
                    columnIndex >= currentRow.Length ||
                    string.IsNullOrWhiteSpace(currentRow[columnIndex]) || // Skip if the file value is empty. 
                    table.GetValue(table1Column.Column, rowNum) == null || // Skip if the table value is null.
                    table.GetValue(table1Column.Column, rowNum).ToString().Equals(currentRow[columnIndex]))
                {
                    continue; // Skip if the cell values are the same.
                }
                var conversion = ConvertStringToAny(currentRow[columnIndex], table1Column.PropertyType);
                if (conversion != null)
                {
                    result.ChangesInFile.Add(Tuple.Create(table1Column, rowNum, conversion));
                }
                else
                {
                    buildBadColumnString.Add(table1Column.Column.DisplayName);
                }
            }

            // Generate a parse error if needed.
            if (!buildBadColumnString.IsEmpty())
            {
                // All columns that failed to convert on this row are grouped into one failure.
                result.ParseFailures.Add(new ParseFailure(rowNum, buildBadColumnString.ToArray(), currentRow[0]));
            }
        }

        /// <summary>
        /// Create a dictionary as [unique string (row[0]), table row number].
        /// </summary>
        /// <param name="table">The table being operated on.</param>
        /// <param name="uniqueIdFunc">Function to uniquely identify rows.</param>
        /// <returns>The dictionary: [unique name, row number].</returns>
        private static Dictionary<string, int> UniqueRowNum(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc)
        {
            // Each row's ID maps to its index. For example, IDs "A" and "B" on rows 0 and 1 give
            // {A:0, B:1}.
            return Enumerable.Range(0, table.TotalRowCount).Select(rowNum => new { UniqueName = uniqueIdFunc(table, rowNum), rowNum })
                .ToDictionary(g => g.UniqueName, g => g.rowNum);
        }

        /// <summary>
        /// Imports files and applies the change without displaying the progress window
        /// </summary>
        /// <param name="table">the Table View Model to import the change to.</param>
        /// <param name="uniqueIdFunc">the function that returns a unique name for a row.</param>
        /// <param name="filePath">string that is the file path.</param>
        internal static async Task ImportAndAccept(ITableViewModel table, Func<ITableViewModel, int, string> uniqueIdFunc, string filePath)
        {
            using (var fileReader = FileOpenReader(filePath))
            {
                if (!FileSetUp(fileReader))
                {
                    return;
                }

                BackgroundWorker worker = new BackgroundWorker();
                // No ShowDialog is called, so this window is never displayed. It only receives
                // parse errors.
                ImportExportProgressWindow progressWindow = new ImportExportProgressWindow(worker, true);
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;

                // Event handlers for BackgroundWorker (worker).
                worker.DoWork += (obj, e) =>
                {
                    DoImport(worker, e, table, uniqueIdFunc, fileReader, progressWindow);
                };

                worker.ProgressChanged += (obj, e) =>
                {
                    ProgressChangeHandler(progressWindow, e.ProgressPercentage);
                };

                worker.RunWorkerCompleted += (obj, e) =>
                {
                    ImportAcceptOnly(e, table);
                };

                worker.RunWorkerAsync();
                // Polling once a second keeps the reader open until the worker finishes, without
                // blocking the caller's thread.
                while (worker.IsBusy)
                {
                    await Task.Delay(1000);
                }
            }
        }
        #endregion
        #endregion
    }
}
