/*
 * Supplies current-text highlighting for the plain-text language by sending both overrides to the
 * base class's non-semantic lookups, so the reason argument never changes what is found.
 */
using System.Collections.Generic;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Text
{
/// <summary>
/// Provides semantic/non-semantic current text highlighting for text files.
/// </summary>
internal class PlaintextCurrentTextProvider : CurrentTextProvider
{
    #region CurrentTextProvider

    /// <inheritdoc/>
    override public string LanguageIdentifier => "NationalInstruments.PlainText";

    /// <inheritdoc/>
    public override string GetCurrentText(CurrentTextReason reason)
    {
        // The reason is not consulted, so every request returns the same non-semantic current
        // text.
        return GetNonSemanticCurrentText();
    }

    /// <inheritdoc/>
    public override IEnumerable<DocumentRange> GetAllCurrentTextOccurrences(DocumentRange range, CurrentTextReason reason)
    {
        // Occurrences are searched only within the given range, with the same non-semantic
        // matching regardless of reason.
        return GetAllNonSemanticCurrentTextOccurrences(range);
    }
    #endregion
}
}
