#nullable enable

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Attribute that we use to embed source into referencing Source Generators.
    /// </summary>
    /// <remarks>
    /// If you change the accessibility of the attribute, you must change 
    /// <see cref="MarshalEmbeddedSource.AttributesContent"/> in the Marshaling project.
    /// </remarks>
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
