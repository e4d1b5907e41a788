using System;
using System.Globalization;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Used to hold information about any failed parse during the import process.
    /// </summary>
    public class ParseFailure
    {
        /// <summary>
        /// The fields are fixed at construction, so a failure's text never changes after it is
        /// recorded.
        /// </summary>
        private readonly int _row;
        private readonly string[] _columns;
        private readonly string _uniquename;

        /// <summary>
        /// Constructor for when the row is not right.
        /// </summary>
        /// <param name="row">The row being examined.</param>
        /// <param name="unique">The unique name failing </param>
        public ParseFailure(int row, string unique)
        {
            _row = row;
            // A null column list marks this as an unrecognised-ID failure, and ToString relies on
            // that.
            _columns = null;
            _uniquename = unique;
        }

        /// <summary>
        /// Constructor for when columns are not right.
        /// </summary>
        /// <param name="row">The row being examined.</param>
        /// <param name="columns">The columns failing</param>
        /// <param name="unique">The unique name failing </param>
        public ParseFailure(int row, string[] columns, string unique)
        {
            _row = row;
            _columns = columns;
            _uniquename = unique;
        }

        /// <summary>
        /// Provides the string representation of the ParseFailure.
        /// </summary>
        /// <returns>A string representing the ParseFailure.</returns>
        public override string ToString()
        {
            // Column failures list the failing column names, joined by the localized separator,
            // followed by the bad-conversion note.
            if (_columns != null)
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BadColumns, _row, _uniquename,
                           string.Join(LocalizedStrings.BadColumnsSeperator, _columns)) + Environment.NewLine +
                       LocalizedStrings.ParseFailureBadConvert;
            }

            // Without columns, the message reports only the line and the unrecognised ID.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BadUnique, _row, _uniquename) +
                   Environment.NewLine + LocalizedStrings.ParseFailureUnrecognizedUnique;
        }
    }
}
