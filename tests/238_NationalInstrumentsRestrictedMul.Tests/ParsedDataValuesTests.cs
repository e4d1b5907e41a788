/*
 * Parses a two-token boolean string, appends one default token, and checks both the token count
 * and the flattened values.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class ParsedDataValuesTests
    {
        [Fact]
        public void InitialBooleanTokens_AreParsed_AndADefaultTokenAppendsFalse()
        {
            // The input is the true value and the long form of false, joined by the shared
            // delimiter, and the 2 is the number of tokens.
            var values = new ParsedDataValues(SharedConstants.TrueValue + SharedConstants.DataDelimiter + SharedConstants.FalseValueLongForm, 2, PFTypes.Boolean);

            // The default boolean token is false, so the flattened data grows from [true, false]
            // to [true, false, false].
            values.AppendDefaultToken();

            Assert.Equal(3, values.NumberOfTokens);
            Assert.Equal(new object[] { true, false, false }, values.GetFlattenedCompatibleData());
        }
    }
}
