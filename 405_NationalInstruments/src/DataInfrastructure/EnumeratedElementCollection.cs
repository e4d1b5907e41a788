/*
 * Reads a separator-delimited text file line by line and splits each line into cells, keeping
 * separators that fall inside double quotes. The constructor makes one full pass to count lines,
 * then decides whether parsed rows may be cached. It sizes this by multiplying the cell count of
 * the first row by the line count. Enumeration and GetElementAt both go through GetElementsForRow,
 * which parses a line or returns its cached copy. Each open line enumerator is tracked so that
 * Dispose can release the file readers that are still open.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Class representing the input or enumerator in a collection.
    /// </summary>
    public class EnumeratedElementCollection : IEnumerable<IList<string>>, IDisposable
    {
        #region Member Variables

        private IEnumerable<string> _rows;
        private IList<string>[] _parsedRows;
        private List<IEnumerator<string>> _activeEnumerators;
        private const ulong MaxOverheadSizeTolerated = 1000000000UL;
        private const ulong EstimatedOverheadOfString = 40UL; //Estimated amount of memory overhead per string
        /// <summary>
        /// 1,000,000,000 / 40 = 25,000,000 cells; for example, 10 cells on the first row times
        /// 3,000,000 lines gives 30,000,000, which disables caching.
        /// </summary>
        private const ulong MaxNumOfCells = MaxOverheadSizeTolerated / EstimatedOverheadOfString;

        #endregion Member Variables

        #region Public Properties

        public char Separator
        {
            get;
            private set;
        }

        public int Count
        {
            get;
            private set;
        }

        internal static bool ForceNoCaching { get; set; }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the EnumeratedElementCollection class with given file path and separator.
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="separator">Separator</param>
        public EnumeratedElementCollection(string path, char separator)
        {
            // File.ReadLines is lazy: every enumeration reopens and rereads the file from the
            // start.
            _rows = File.ReadLines(path);
            Count = _rows.Count();
            Separator = separator;
            _activeEnumerators = new List<IEnumerator<string>>();
            // Any and First run GetEnumerator while _parsedRows is still null, so the first row is
            // parsed here without being cached. An empty file still gets a zero-length cache. The
            // cast to long keeps the product from overflowing int.
            if (!this.Any() ||
                ((ulong)((long)this.First().Count * Count) < MaxNumOfCells))
            {
                // Static switch, so it affects every instance constructed while it is set.
                if (!ForceNoCaching)
                {
                    _parsedRows = new IList<string>[Count];
                }
            }
        }

        #endregion Constructor

        #region Public Methods

        public IEnumerator<IList<string>> GetEnumerator()
        {
            int rowNum = 0;
            // Capacity hint for the next row's list, taken from the previous row's cell count; 2
            // is the starting guess.
            int numColsInLastRow = 2;
            IEnumerator<string> rowEnumerator = _rows.GetEnumerator();
            _activeEnumerators.Add(rowEnumerator);

            try
            {
                while (rowEnumerator.MoveNext())
                {
                    IList<string> elements = GetElementsForRow(rowEnumerator.Current, rowNum, numColsInLastRow);
                    numColsInLastRow = elements.Count;
                    yield return elements;
                    rowNum++;
                }
            }
            finally
            {
                rowEnumerator.Dispose();
                _activeEnumerators.Remove(rowEnumerator);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public IList<string> GetElementAt(int rowIndex)
        {
            // ElementAt walks the file from its first line on every call, and the capacity hint is
            // fixed at 2.
            return GetElementsForRow(_rows.ElementAt(rowIndex), rowIndex, 2);
        }
        
        #endregion

        #region Private Methods

        private IList<string> GetElementsForRow(string row, int rowNum, int suggestedNumberOfElements)
        {
            bool insideQuote = false;
            // Parses when caching is off or the row has not been parsed yet; with caching on,
            // rowNum must be below Count.
            if (_parsedRows == null || _parsedRows[rowNum] == null)
            {
                List<string> elements = new List<string>(suggestedNumberOfElements);
                string currentString = string.Empty;
                bool quotecheck = false;

                foreach (var ch in row)
                {
                    if (ch == Separator && !insideQuote)
                    {
                        quotecheck = false;

                        elements.Add(currentString);
                        currentString = string.Empty;
                    }
                    else if (ch.Equals('"') && quotecheck && !insideQuote)
                    {
                        quotecheck = false;
                            insideQuote = true;
                    }
                    else if (ch.Equals('"'))
                    {
                        quotecheck = true;
                        insideQuote = !insideQuote;
                        currentString += ch;
                    }
                    else
                    {
                        quotecheck = false;
                        currentString += ch;
                    }
                }

                // The last cell is added after the loop, so n unquoted separators give n + 1 cells
                // and an empty line gives one empty cell.
                elements.Add(currentString);
                if (_parsedRows != null)
                {
                    // The cached list instance itself is returned on later calls, so changes a
                    // caller makes to it show up in the cache.
                    _parsedRows[rowNum] = elements;
                }
                else
                {
                    return elements;
                }
            }

            return _parsedRows[rowNum];
        }

        #endregion Private Methods

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;

        protected virtual void Dispose(Boolean disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                // Only the explicit Dispose path releases anything; disposing false leaves the
                // readers and state untouched.
                if (disposing)
                {
                    foreach(var enumerator in _activeEnumerators)
                    {
                        enumerator.Dispose();
                    }

                    _rows = null;
                    _parsedRows = null;
                    _disposed = true;
                }
            }
        }

        #endregion
    }
}
