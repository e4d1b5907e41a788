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
    }
}
