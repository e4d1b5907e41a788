using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Helper class with methods to help exporting data sets.
    /// </summary>
    public static class DataSetExportHelper
    {
        /// <summary>
        /// Exports all the data sets in this service to a CSV string in memory.
        /// </summary>
        /// <param name="dataService">The data service.</param>
        /// <returns>A CSV string.</returns>
        public static string ExportDataSets(DataLogExperimentDataService dataService)
        {
            TypeFilteredCollection<DatalogDataSet, Element> dataSetDictionary = dataService.DataSetDictionary;
            int count = dataSetDictionary.Count();
            if (count == 0)
            {
                // An empty data set list yields null rather than a header-only text, so callers
                // must check for null.
                return null;
            }
            // The decimal mark is detected by formatting a sample number in the numeric culture;
            // if it contains a comma, the column separator switches to a semicolon so values like
            // "1,230" are not split into two columns.
            bool commaIsDecimalSeparator = 1.23.ToString(X3Localizer.CultureForNumericTypes).Contains(',');
            string separator = commaIsDecimalSeparator ? ";" : ",";

            // We could have used a StringWriter(new StringBuilder()) to create an in memory writer.
            // But that will create a string of UTF-16.
            // Excel needs "Unicode text" to be UTF-16 LE which is unnatural, but hopefully UTF-16 LE BOM is acceptable.
            // http://support.microsoft.com/kb/290225 specifies that Excel delimits LF(0x0A) as a new line on Mac.
            // On Mac, Excel 2010 also consider CR(0x0D) as a line change.
            // LF are not compatible with Windows Excel, so we write Windows style CRLF linebreaks.
            string output;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(memoryStream, Encoding.Unicode))
                {
                    // It's easy to forget flushing a StreamWriter.
                    writer.AutoFlush = true;

                    // UTF-16 files must have The Byte Order Mark or it will not be recognized by Excel.
                    writer.Write('\uFEFF');

                    // Keep track of the where we are in each data set.
                    List<int> nextDataSetIndex = new List<int>();
                    for (int i = 0; i < count; i++)
                    {
                        nextDataSetIndex.Add(0);
                    }

                    // Find all X values present in any data set. Note order!
                    List<double> xValues = dataSetDictionary
                        .SelectMany(a => a.DataPoints.Select(b => b.X))
                        .Distinct()
                        .OrderBy(a => a)
                        .ToList();

                    // Write the header: "Time,d1,d2" (with '.' decimal separator) or
                    // write the header "Time;d1;d2" (with ',' decimal separator).
                    writer.Write("Time");
                    foreach (DatalogDataSet dataSet in dataSetDictionary)
                    {
                        writer.Write(separator + dataSet.Name);
                    }

                    writer.WriteLine();

                    // Walk through the available x points and find any corresponding values in the data sets.
                    for (int xi = 0; xi < xValues.Count; xi++)
                    {
                        double x = xValues[xi];
                        // Times and values are rounded to three decimals, so distinct X values
                        // such as 1.0001 and 1.0002 both print as 1.000 on separate rows.
                        writer.Write(string.Format(X3Localizer.CultureForNumericTypes, "{0:0.000}", x) + separator);

                        using (IEnumerator<DatalogDataSet> dataSets = dataSetDictionary.GetEnumerator())
                        {
                            for (int di = 0; dataSets.MoveNext(); di++)
                            {
                                DatalogDataSet dataSet = dataSets.Current;
                                // Each data set keeps a cursor into its points. This only aligns
                                // rows if every data set's points are sorted by ascending X; an
                                // unsorted point is never matched and its set gets dashes from
                                // then on.
                                int i = nextDataSetIndex[di];
                                if (i < dataSet.DataPoints.Count)
                                {
                                    Point p = dataSet.DataPoints[i];
                                    // Exact equality works because xValues holds the very X values
                                    // taken from the points. If a set has two points with the same
                                    // X, only the first is written and the second is matched
                                    // against the next X.
                                    if (p.X == x)
                                    {
                                        writer.Write(string.Format(X3Localizer.CultureForNumericTypes, "{0:0.000}", dataSet.DataPoints[i].Y) + separator);
                                        nextDataSetIndex[di]++;
                                        continue;
                                    }
                                }

                                // A dash marks a set with no point at this X, whether its next
                                // point lies later or it has run out.
                                writer.Write("-" + separator);
                            }
                        }

                        writer.WriteLine();
                    }

                    // Return data in memoryStream.
                    // Rewind and flush what we haven't already.
                    memoryStream.Position = 0;
                    memoryStream.Flush();
                    using (StreamReader fileContents = new StreamReader(memoryStream))
                    {
                        output = fileContents.ReadToEnd();
                    }
                }
            }

            return output;
        }
    }
}
