namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Whether a model cache may hold itself.
    /// </summary>
    public enum RecursionSupport
    {
        /// <summary>The cache may contain itself.</summary>
        AllowsRecursion,

        /// <summary>The cache may not contain itself.</summary>
        DisallowsRecursion,
        /// <summary>The name the compiler's recursion checks use for <see cref="AllowsRecursion"/>: a function may call itself.</summary>
        Supported = AllowsRecursion,
        /// <summary>The name the compiler's recursion checks use for <see cref="DisallowsRecursion"/>.</summary>
        Unsupported = DisallowsRecursion,
        /// <summary>The name the model caches use for <see cref="DisallowsRecursion"/> (a type or a resource, which can't
        /// call itself).</summary>
        NotSupported = DisallowsRecursion,
        /// <summary>Recursion is switched off for the function (it may not call itself while it runs at the top).</summary>
        Disabled,
        /// <summary>A function may call itself, except from the instance that started the call chain.</summary>
        SupportedInNonInitiatorContexts,
        /// <summary>A function may call itself directly only (a stateful reentrant or inlined function), not through a
        /// longer cycle.</summary>
        ImmediateRecursion,
        /// <summary>The name the function caches use for <see cref="AllowsRecursion"/>.</summary>
        Recursion = AllowsRecursion,
        /// <summary>The name the function caches use for <see cref="DisallowsRecursion"/>: no recursion.</summary>
        None = DisallowsRecursion,
        /// <summary>The name the type caches use for <see cref="AllowsRecursion"/>: a reference type may hold itself.</summary>
        ObjectCanReferToItself = AllowsRecursion,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        NotApplicable = 5,
    }
}
