using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using DateTimeSignature = NationalInstruments.SourceModel.DateTimeSignature;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Returns a token that signifies if the type has been modified.
    /// </summary>
    /// <param name="name">The qname of the type to check modification for.</param>
    /// <param name="sourceFileUri">Out: The source file uri of the type.</param>
    /// <returns>The modification token.</returns>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "This naming follows our existing naming conventions.")]
    public delegate DateTimeSignature GetModificationTokenFunction(QualifiedName name, ref Uri sourceFileUri);
}
