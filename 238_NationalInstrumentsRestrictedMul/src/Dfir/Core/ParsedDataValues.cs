/*
 * Holds stream data as one delimited string along with a token count and a data type. It parses
 * that string into typed values shaped to fit a DFIR constant. A token is one scalar, or for a
 * one-dimensional fixed-size array type, one whole array of elements. Parsing goes through
 * GetFlattenedCompatibleData, which CreateDimensionalCorrectCompatibleData and DataForDfirConstant
 * build on.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class ParsedDataValues
    {
        private string _dataString;

        public int NumberOfTokens { get; private set; }

        public ValriTor DataType { get; private set; }

        public ParsedDataValues(IDataInitialization dataInitialization)
        {
            _dataString = dataInitialization.FormattedData;
            NumberOfTokens = dataInitialization.NumberOfTokens;
            DataType = dataInitialization.DataType;
        }

        public ParsedDataValues(string data, int numberOfTokens, ValriTor type)
        {
            _dataString = data;
            NumberOfTokens = numberOfTokens;
            DataType = type;
        }

        public void AppendDefaultToken()
        {
            string delimeter = SharedConstants.DataDelimiter;
            // Boolean elements get the shared false value, and every other type gets the shared
            // zero value.
            string newData = DataType.GetElementTypeIfArrayUsingEphemeral().IsBoolean()
                ? SharedConstants.FalseValue
                : SharedConstants.ZeroValue;
            // An array type adds one element per array slot. For a fixed size of 3, "delimiter +
            // zero" is appended three times and the token count rises by one.
            int numberOfElementsPerToken = DataType.IsArray() ? (int)DataType.GetOneDimFixedSize() : 1;
            string input = delimeter + newData;

            for (int i = 0; i < numberOfElementsPerToken; i++)
            {
                _dataString += input;
            }

            NumberOfTokens = NumberOfTokens + 1;
        }

        public object[] GetFlattenedCompatibleData()
        {
            ValriTor parseTokenType = DataType.GetElementTypeIfArrayUsingEphemeral();
            // Removing empty entries makes a leading or doubled delimiter harmless, such as the
            // one AppendDefaultToken puts first.
            string[] parsableTokens = _dataString.Split(
                new[] { SharedConstants.DataDelimiter },
                StringSplitOptions.RemoveEmptyEntries);
            // This caps the count at elements per token times tokens. With size 2 and 3 tokens, at
            // most 6 values are kept, and any extras in the string are dropped.
            int numberOfElements = (int)(DataType.TryGetOneDimFixedSize() ?? 1) * NumberOfTokens;

            // Each entry is parsed with the current culture and then converted to the element
            // type. Because Select is lazy, entries past the Take limit are never parsed.
            return parsableTokens.Select(s => DataServices.ConvertData(
                DataTypeHelpers.ParseDataForType(s, parseTokenType, CultureInfo.CurrentCulture),
                parseTokenType)).Take(numberOfElements).ToArray();
        }

        public object CreateDimensionalCorrectCompatibleData()
        {
            object[] flattenedData = GetFlattenedCompatibleData();
            int numberOfDataItems = flattenedData.Count();
            ValriTor elementType = DataType.GetElementTypeIfArrayUsingEphemeral();

            if (DataType.IsArray())
            {
                uint arrayLength = (uint)(DataType.TryGetOneDimFixedSize() ?? 1);

                // The grid is filled row by row, one row per token. With 2 tokens, length 3 and
                // only 4 values, row 0 takes values 0 to 2, and row 1 takes value 3 followed by
                // two defaults.
                object[,] twoDimArray = new object[NumberOfTokens, (int)arrayLength];

                for (int i = 0; i < NumberOfTokens; i++)
                {
                    for (int j = 0; j < arrayLength; j++)
                    {
                        var index = i * arrayLength + j;

                        if (index < numberOfDataItems)
                        {
                            twoDimArray[i, j] = flattenedData[index];
                        }
                        else
                        {
                            twoDimArray[i, j] = elementType.CreateDefaultValue();
                        }
                    }
                }

                return DataServices.ConvertData(twoDimArray, elementType.MakeArray(2));
            }

            // For a scalar type, there is one slot per token, and slots past the parsed data are
            // padded with defaults.
            object[] resultOneDimArray = new object[NumberOfTokens];

            for (int i = 0; i < NumberOfTokens; i++)
            {
                if (i < numberOfDataItems)
                {
                    resultOneDimArray[i] = flattenedData[i];
                }
                else
                {
                    resultOneDimArray[i] = elementType.CreateDefaultValue();
                }
            }

            return DataServices.ConvertData(resultOneDimArray, elementType.MakeArray());
        }

        public object DataForDfirConstant(ValriTor constantType)
        {
            if (NumberOfTokens == 1)
            {
                // A single token of scalar type returns just the first parsed value, which
                // requires that the string holds at least one value.
                return !constantType.IsArray() ? GetFlattenedCompatibleData()[0] : DataServices.ConvertData(GetFlattenedCompatibleData(), constantType);
            }

            // Several tokens of an array type give a two-dimensional value, tokens by elements.
            if (DataType.IsArray())
            {
                return CreateDimensionalCorrectCompatibleData();
            }

            return DataServices.ConvertData(GetFlattenedCompatibleData(), constantType);
        }

        public override string ToString()
        {
            // The result is the raw delimited string, including any appended defaults.
            return _dataString;
        }
    }
}
