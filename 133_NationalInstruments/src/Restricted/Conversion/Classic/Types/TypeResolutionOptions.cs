namespace NationalInstruments.Restricted.Conversion.Classic.Types
{
    /// <summary>
    /// Represents options to specify how a classic type should be resolved.
    /// </summary>
    internal class TypeResolutionOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether defs should be resolved.
        /// </summary>
        public bool ResolveTypedefs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether opaques should be resolved.
        /// </summary>
        public bool ResolveOpaqueTypes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether mappings should be used to resolve the opaque types.
        /// </summary>
        public bool UseMappings { get; set; }

        /// <summary>
        /// Gets a value indicating whether defs or opaques should be resolved.
        /// </summary>
        public bool ResolveAny
        {
            get { return ResolveTypedefs || ResolveOpaqueTypes; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether libraries and typedefs should be resolved using the converted files.
        /// </summary>
        public bool UseConvertedFiles { get; set; }

        /// <summary>
        /// A value indicating that absolutely all library and typedef references should
        /// be replaced by their finalized converted types, if possible.
        /// </summary>
        public static readonly TypeResolutionOptions FullyResolve = new TypeResolutionOptions
        {
            ResolveTypedefs = true,
            ResolveOpaqueTypes = true,
            UseConvertedFiles = true,
            UseMappings = true
        };
    }
}
