/*
 * Lets the user pick a CSV file and reads it into rows of values of one type. BrowseForCSVFile
 * opens a file dialog and returns the chosen path, or an empty string. LoadCSVFile reads that file
 * line by line through ReadRow, which splits each line on commas and semicolons and converts each
 * field with the TypeConverter for T. Blank lines and empty fields are dropped, so rows can differ
 * in length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class CSVReader
    {
        public static string BrowseForCSVFile(string title)
        {
            return FileUtilities.BrowseForFile(
                title,
                CsvConstants.FileNameFilterDescription);
        }

        public static IEnumerable<IEnumerable<T>> LoadCSVFile<T>(string fileName)
        {
            var result = new List<List<T>>();
            try
            {
                // ReadWrite sharing lets the file be read while another process still has it open
                // for writing.
                using (var fs = LongPathFile.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(fs))
                {
                    while (!reader.EndOfStream)
                    {
                        // ReadRow returns an empty row for a blank line, and such rows are not
                        // added to the result.
                        var row = ReadRow<T>(reader).ToList();
                        if (row.Count > 0)
                        {
                            result.Add(row);
                        }
                    }
                }

                return result;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Any failure that the filter lets through discards the rows already read and
                // yields an empty sequence, so callers see the same result for an unreadable file
                // and an empty one.
                return Enumerable.Empty<IEnumerable<T>>();
            }
        }

        private static IEnumerable<T> ReadRow<T>(StreamReader inStream)
        {
            var row = inStream.ReadLine();
            if (string.IsNullOrEmpty(row))
            {
                return Enumerable.Empty<T>();
            }
            
            // Example with T = int: "1, 2;;3" splits into "1", " 2", "", "3"; the empty field is
            // skipped and the others are trimmed, giving 1, 2, 3.
            var values = row.Split(',', ';');
            var toReturn = new List<T>();

            foreach (var value in values)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    var converter = TypeDescriptor.GetConverter(typeof (T));
                    try
                    {
                        // Conversion uses the current culture, so number formats follow the user's
                        // locale settings; a field whose conversion throws NotSupportedException
                        // is left out of the row without notice.
                        toReturn.Add((T)(converter.ConvertFromString(null, CultureInfo.CurrentCulture, value.Trim())));
                    }
                    catch (NotSupportedException)
                    {
                    }
                }
            }

            return toReturn;
        }
    }
    
    public static class FileUtilities
    {
        public static string BrowseForFile(string title, string filter)
        {
            var openFileDialog = new OpenFileDialog
                                 {
                                     Title = title,
                                     Filter = filter,
                                     CheckFileExists = true,
                                 };
            // Returns the chosen path only when the dialog was confirmed; cancelling or closing it
            // yields an empty string.
            if (openFileDialog.ShowDialog() == true && openFileDialog.CheckFileExists)
            {
                return openFileDialog.FileName;
            }
        
            return string.Empty;
        }
    }
}
