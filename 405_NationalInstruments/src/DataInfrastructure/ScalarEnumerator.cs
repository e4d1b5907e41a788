/*
 * Writes a single scalar value as a one-row, one-column table and reads one back from enumerated
 * strings. A default instance serves as a prototype: CreateEnumerator builds an instance that
 * holds a value for writing, and CreateDeserializer builds one that holds the parsed input for
 * reading. CanEnumerate decides which data types count as scalars, and JaggedArrayEnumerator also
 * uses it to vet the element types of its columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DataManagement;

namespace NationalInstruments.DataInfrastructure
{
    class ScalarEnumerator : IDataEnumerator, IDataDeserializer, IDataSerializationFactory
    {
        private readonly object _value;
        private readonly bool _oneBasedTable;

        private EnumeratedElementCollection _input;

        /// <summary>
        /// The row count is fixed at one, whatever value is held.
        /// </summary>
        public int NumberOfRows { get { return 1; } }
        public IEnumerable<string> TableHeaders
        {
            get
            {
                // The single column header is "1" for one-based tables and "0" otherwise.
                if (_oneBasedTable)
                {
                    yield return 1.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    yield return 0.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        public static bool CanEnumerate(ValriTor dataType)
        {
            // Kinds listed here return true at once; every other kind falls through to the
            // timestamp, path, tag and refnum checks below.
            switch (dataType.GetKind())
            {
                case ValriTorKind.Boolean:
                case ValriTorKind.Int8:
                case ValriTorKind.Int16:
                case ValriTorKind.Int32:
                case ValriTorKind.Int64:
                case ValriTorKind.UnicodeChar:
                case ValriTorKind.UInt8:
                case ValriTorKind.UInt16:
                case ValriTorKind.UInt32:
                case ValriTorKind.UInt64:
                case ValriTorKind.Single:
                case ValriTorKind.Double:
                case ValriTorKind.Extended:
                case ValriTorKind.String:
                case ValriTorKind.Enumeration:
                case ValriTorKind.ComplexSingle:
                case ValriTorKind.ComplexDouble:
                case ValriTorKind.ComplexExtended:
                case ValriTorKind.SignedFixedPoint:
                case ValriTorKind.UnsignedFixedPoint:
                case ValriTorKind.BigFixedPoint:
                case ValriTorKind.SignedComplexFixedPoint:
                case ValriTorKind.UnsignedComplexFixedPoint:
                case ValriTorKind.BigComplexFixedPoint:
                    return true;
            }
            // Timestamps and paths are value classes, tags and refnums attributed types: no kind of their own.
            return dataType.IsTimestamp() || dataType.IsPath() || dataType.IsTag() || RefnumAttributes.IsRefnum(dataType);
        }

        /// <summary>
        /// Used for writing; the input collection is left unset.
        /// </summary>
        private ScalarEnumerator(object value, bool oneBasedTable)
        {
            _value = value;
            _oneBasedTable = oneBasedTable;
        }

        /// <summary>
        /// Used for reading; the value is left unset.
        /// </summary>
        private ScalarEnumerator(EnumeratedElementCollection input)
        {
            _input = input;
        }

        public ScalarEnumerator() { }

        public IDataEnumerator CreateEnumerator(object data, ValriTor dataType, bool oneBasedTable)
        {
            return CanEnumerate(dataType) ? new ScalarEnumerator(data, oneBasedTable) : null;
        }

        public IDataDeserializer CreateDeserializer(EnumeratedElementCollection input)
        {
            // Only collections with one or two rows, whose first row has exactly one cell, are
            // accepted. A third row, checked through ElementAtOrDefault(2), rejects the input.
            if (input == null || !input.Any() || input.ElementAtOrDefault(2) != null || input.First().Count != 1)
            {
                return null;
            }

            return new ScalarEnumerator(input);
        }

        public void WriteDataToFile(Core.IEnumeratorWriter writer)
        {
            // The file gets the value formatted with forDisplay set to false, while the public
            // GetDataForCell passes true, so file text and displayed text can differ.
            writer.WriteSingleElementLine(GetDataForCell(0, 0, false));
        }

        public string GetDataForCell(int row, int column)
        {
            return GetDataForCell(row, column, true);
        }

        private string GetDataForCell(int row, int column, bool forDisplay)
        {
            // Every cell other than (0, 0) is empty.
            if (row == 0 && column == 0)
            {
                return DataSerializationHelper.ScalarToString(_value.GetValriTor(), _value, forDisplay);
            }
            return String.Empty;
        }

        public object ParseInput()
        {
            ValriTor itemType;
            // Only the first cell of the first row is parsed and the detected type is discarded. A
            // null result makes DeserializeEnumeratedStrings move on to the next prototype.
            return DataSerializationHelper.StringToScalar(_input.First()[0], out itemType);
        }
    }
}
