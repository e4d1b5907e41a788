namespace NationalInstruments.Core
{
    /// <summary>
    /// The kind of metadata a platform dependency property is registered with.
    /// </summary>
    public enum PlatformDependencyPropertyDefaultDataKind
    {
        Default = 0,
        PropertyMetadata,
        FrameworkPropertyMetadataNone,
        FrameworkPropertyMetadataInherited,

        // The name 309's debugging tool registers its attached hit-test flag with; the tree shows no metadata of its own
        // for it: the default metadata.
        ProviderReference = Default,
    }
}
