using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This defines the values for inclusion visitors.
    /// </summary>
    /// <param name="includedFile">The file which is included by our source code somewhere.</param>
    /// <param name="inclusionStack">The location where it is included.</param>
    /// <param name="clientData">Client data we want back again.</param>
    public delegate void InclusionVisitor(IntPtr includedFile, SourceLocation[] inclusionStack, object clientData);
}
