using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    // Written new (declared in no file): the export the C lexer's states carry; the lexer (Lexer) imports every
    // StateLexer export, one non-shared instance of each, and joins them as parents and children.

    /// <summary>
    /// Exports a <see cref="StateLexer"/> to the C lexer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportStateLexerAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the class as a <see cref="StateLexer"/>.
        /// </summary>
        public ExportStateLexerAttribute()
            : base(typeof(StateLexer))
        {
        }
    }
}
