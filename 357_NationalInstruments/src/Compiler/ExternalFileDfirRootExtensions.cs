using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension methods for working with <see cref="DfirRoot"/> element.
    /// </summary>
    public static class ExternalFileDfirRootExtensions
    {
        /// <summary>
        /// Set path to external file, relative to the root application instance.
        /// </summary>
        public static void SetPathRelativeToComponentRoot(this DfirRoot graph, string pathRelativeToComponentRoot)
        {
            // The value is wrapped in a struct so it can be stored as a sparse attribute under a
            // named token.
            graph.GetOrCreateNamedSparseAttributeToken<StringWrapper>(_pathRelativeToComponentRootToken)
                .SetAttribute(graph, new StringWrapper(pathRelativeToComponentRoot));
        }

        /// <summary>
        /// Get path to external file, relative to the root application instance.
        /// </summary>
        public static string GetPathRelativeToComponentRoot(this DfirRoot graph)
        {
            // Reading before a set returns the attribute's default, which is a wrapper holding
            // null.
            return graph.GetOrCreateNamedSparseAttributeToken<StringWrapper>(_pathRelativeToComponentRootToken)
                .GetAttribute(graph).Value;
        }

        /// <summary>
        /// Private so that only these extensions can read or write the attribute.
        /// </summary>
        private struct StringWrapper
        {
            public StringWrapper(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        private static readonly AttributeDescriptor _pathRelativeToComponentRootToken = new AttributeDescriptor("NI.Compiler.PathRelativeToComponentRoot", true);
    }
}
