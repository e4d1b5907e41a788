/*
 * Two parameters with null names and the same type and direction hash and compare as equal, so the
 * HashSet keeps only one; hashing a null name must not throw.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.TextCode.CLanguageParsing.Tests
{
    /// <summary>
    /// Parameters of a prototype that names none of them.
    /// </summary>
    public class UnnamedParameterTests
    {
        [Fact]
        public void UnnamedParametersHashAndCollapseInASet()
        {
            var parameters = new HashSet<Parameter>
            {
                new Parameter(null, SolvaNia.Int32, ParameterDirections.Input),
                new Parameter(null, SolvaNia.Int32, ParameterDirections.Input),
            };

            Assert.Single(parameters);
        }
    }
}
