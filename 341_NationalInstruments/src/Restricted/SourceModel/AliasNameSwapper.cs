using System;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Represents information used to most accurately determine the intent of
    /// UI gesture that caused an alias name to be swapped.
    /// </summary>
    internal sealed class AliasNameSwapper
    {
        /// <summary>
        /// Creates an instance of <see cref="AliasNameSwapper"/>.
        /// </summary>
        /// <param name="original">The value of the name field before being swapped.  Used to identify and preserve variant re-spellings.</param>
        public AliasNameSwapper(AliasNameInfo original)
        {
            Original = original;
        }

        /// <summary>
        /// Gets the value of the name field before being swapped.  Used to identify and preserve variant re-spellings.
        /// </summary>
        public AliasNameInfo Original { get; }

        /// <summary>
        /// Calculates an aliasName given the aliasName before the swap and the swap candidate information.
        /// </summary>
        public string RecommendReplacementAliasName(AliasNameInfo replacement)
        {
            // A customized original is kept unchanged. This also covers a null or whitespace
            // original default, so Original.ResolvedDefaultValue is non-blank whenever the
            // comparison below runs.
            if (Original.IsCustomized)
            {
                return Original.LocalValue;
            }

            // The default resolving null implies nameless revert or change in catalog metadata.
            if (replacement.ResolvedDefaultValue == null)
            {
                return replacement.LocalValue;
            }

            // When both items resolve to the same default, the original spelling is kept,
            // including any qualified form.
            if (Original.ResolvedDefaultValue.Equals(
                replacement.ResolvedDefaultValue,
                StringComparison.CurrentCulture))
            {
                return Original.LocalValue;
            }

            // Otherwise the alias follows the replacement's default. For example, an untouched
            // "Dev1" swapped to an item whose default is "Dev2" becomes "Dev2".
            return replacement.ResolvedDefaultValue;
        }
    }
}
