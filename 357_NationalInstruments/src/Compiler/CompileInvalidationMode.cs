namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Specifies how to invalidate a <see cref="CompileSpecification"/>.
    /// </summary>
    public enum CompileInvalidationMode
    {
        /// <summary>
        /// Indicates that we do not wish to invalidate the item at all.
        /// </summary>
        None,

        /// <summary>
        /// The item will have its Dfir invalidated, and the entire item will be recompiled.
        /// </summary>
        InvalidateCompile,

        /// <summary>
        /// Only the DFIR is invalidated; no compile is performed.
        /// </summary>
        InvalidateDfir,

        /// <summary>
        /// The item's definition has been updated, and its definition load status is now No Compile required.
        /// Even definitions that don't need a compile are cached in the compile cache to support the
        /// dependency graph and to do internal things like find all the symbols in a definition. So, we need
        /// have an invalidation type like this to switch out the memory and definition caches correctly.
        /// </summary>
        DefinitionLoad,

        /// <summary>
        /// The item will have it's Dfir and codegen invalidated.
        /// Non-user changes should not interfere with the definition load status of an item, so we need some way to
        /// distinguish non-user changes.
        /// </summary>
        InvalidateCompileForNonUserEdit,

        // Named by the components' compiler service: the invalidation a semantic change makes by default.
        Default = InvalidateCompile,

        // Named by the type definitions' compiler service on a save: the compile is invalidated for an edit the user
        // did not make, and redone only if semantic analysis changes the graph.
        InvalidateIfSemanticAnalysisChangesDfir = InvalidateCompileForNonUserEdit
    }
}
