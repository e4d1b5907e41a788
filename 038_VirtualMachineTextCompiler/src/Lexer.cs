/*
 * Token categories and the token record passed from tokenizing to parsing, each token carrying its
 * text, category and zero-based, inclusive character span.
 */
using System.Diagnostics.CodeAnalysis;

namespace VirtualMachine.TextCompiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public enum TokenType
    {
        /// <summary>
        /// Space and Bogus only classify characters; Bogus also flags function calls with a wrong
        /// argument count.
        /// </summary>
        Space,
        Number,
        Name,
        Op,
        Separator,
        End,
        Bogus
    };

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class Token
    {
        public string Value   { get; set; }
        public TokenType TokenType { get; set; }

        // token start position
        public int    Start { get; set; }
        // token end position
        public int    End { get; set; }
    }
}
