namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the name under which the fixups that set id references run after a parse.
    // 351's loop and in-place element structure and 259's component configuration order their own fixups after it
    // (IFixupRegistrar.AddPostParseFixupOrder), so that the references they read are set.

    /// <summary>
    /// The post-parse fixup of the properties read as another content's identifier: the id reference serializers'
    /// fixups run before it (<see cref="Persistence.NonObservingIdReferenceSerializer"/>), and a fixup ordered after it
    /// reads the references set.
    /// </summary>
    public static class IdReferenceFixup
    {
        /// <summary>The fixup's name.</summary>
        public const string Name = nameof(IdReferenceFixup);
    }
}
