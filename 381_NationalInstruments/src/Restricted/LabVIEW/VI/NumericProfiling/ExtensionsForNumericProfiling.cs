using NationalInstruments.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Provides numeric profiling extension methods.
    /// </summary>
    public static class ExtensionsForNumericProfiling
    {
        /// <summary>
        /// Extracts the Id of the numeric profile data set from the build spec.
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>The numeric profile data set Id.</returns>
        public static int ExtractNumericProfileDataSetId(this BuildSpec buildSpec)
        {
            // -1 is returned when profiling is off, when no id is set, or when the id is not an
            // integer.
            int scopeUidFromACD = -1;

            Symbol symbol;
            // Both symbols are required, and symbol is reused for the second lookup. The enable
            // flag is compared case-insensitively, so "true" and "True" pass, but "1" or "yes" do
            // not.
            if (buildSpec.TryGetSymbol("EnableNumericProfiling", out symbol) &&
                !string.IsNullOrEmpty(symbol.Value) &&
                (symbol.Value.ToUpperInvariant() == "TRUE") &&
                buildSpec.TryGetSymbol("NumericProfileDataSetId", out symbol) &&
                !string.IsNullOrEmpty(symbol.Value))
            {

                int uid;
                // A value such as "abc" yields -1 instead of throwing. A configured "-1" cannot be
                // told apart from no id.
                if (!int.TryParse(symbol.Value, out uid)) return scopeUidFromACD;

                scopeUidFromACD = uid;
            }

            return scopeUidFromACD;
        }

        /// <summary>
        /// Gets the attribute that marks objects for inclusion into numeric profiling.
        /// </summary>
        /// <param name="dfirRoot">The carrier.</param>
        /// <returns>The attribute.</returns>
        public static SparseAttributeToken<bool> GetIncludeInNumericProfilingAttribute(this DfirRoot dfirRoot)
        {
            // Attributes are found by name on the root, so this string must match wherever the
            // same attribute is read or written.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(
                new AttributeDescriptor("IncludeInNumericProfiling", true));
        }

        /// <summary>
        /// Gets the attribute that stores the UID of the numeric profile data set.
        /// </summary>
        /// <param name="dfirRoot">The carrier.</param>
        /// <returns>The attribute.</returns>
        public static SparseAttributeToken<int> GetNumericProfileDataSetIdAttribute(this DfirRoot dfirRoot)
        {
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<int>(
                new AttributeDescriptor("NumericProfileDataSetId", true));
        }

        /// <summary>
        /// Gets the attribute that stores the selection for numeric profiling in a dfir root.
        /// </summary>
        /// <param name="dfirRoot">The carrier.</param>
        /// <returns>The attribute.</returns>
        public static SparseAttributeToken<SelectionForNumericProfiling> GetSelectionForNumericProfilingAttribute(this DfirRoot dfirRoot)
        {
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<SelectionForNumericProfiling>(
                new AttributeDescriptor("SelectionForNumericProfiling", true));
        }

        /// <summary>
        /// Returns the value of this token for the specified node or the default for the token type if none is set.
        /// </summary>
        /// <typeparam name="T">The type of the values contained by this token.</typeparam>
        /// <param name="attributeToken">The attribute token.</param>
        /// <param name="node">The node.</param>
        public static T ValueOrDefaultFor<T>(this SparseAttributeToken<T> attributeToken, Node node)
                where T : new()
        {
            // default(T) is used rather than new T(). For a reference type such as
            // SelectionForNumericProfiling this returns null, not an empty instance, and for bool
            // it returns false.
            return attributeToken.ValueOrDefaultFor(node, default(T));
        }

        /// <summary>
        /// Returns the value of this token for the specified node or the specified default value if none is set.
        /// </summary>
        /// <typeparam name="T">The type of the values contained by this token.</typeparam>
        /// <param name="attributeToken">The attribute token.</param>
        /// <param name="node">The node.</param>
        /// <param name="defaultValue">The value to use in case the attribute value is not set.</param>
        public static T ValueOrDefaultFor<T>(this SparseAttributeToken<T> attributeToken, Node node, T defaultValue)
                where T : new()
        {
            // Checking storage first means a node without a stored value yields the caller's
            // default rather than the indexer's result.
            if (!attributeToken.HasAttributeStorage(node))
            {
                return defaultValue;
            }
            return attributeToken[node];
        }
    }
}
