namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Enum values that represents the types of .NET elements that can be stored in a .NET Moc's
    /// TypeName field.
    /// </summary>
    public enum DotNetTypeKind
    {
        /// <summary>
        /// TypeName is a .NET class
        /// </summary>
        DotNetClass,

        /// <summary>
        /// TypeName is a .NET static class
        /// </summary>
        DotNetStaticClass,

        /// <summary>
        /// TypeName is a .NET interface
        /// </summary>
        DotNetInterface,

        /// <summary>
        /// TypeName is a .NET struct
        /// </summary>
        DotNetStruct,

        /// <summary>
        /// TypeName is a type, but cannot be represented as a .NET element.
        /// </summary>
        NotSupported,
    }
}
