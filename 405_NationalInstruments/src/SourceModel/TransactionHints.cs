using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What kind of change a transaction item records: a change of the model's meaning, of its appearance, or both.
    /// </summary>
    [Flags]
    public enum TransactionHints
    {
        /// <summary>Neither.</summary>
        None = 0,

        /// <summary>The change alters what the model means (it needs analysis again).</summary>
        Semantic = 1,

        /// <summary>The change alters how the model looks.</summary>
        Visual = 2
    }
}
