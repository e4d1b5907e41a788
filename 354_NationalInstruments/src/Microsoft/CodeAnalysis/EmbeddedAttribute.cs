/*
 * Declares an empty, sealed attribute class visible only within its own assembly.
 */
namespace Microsoft.CodeAnalysis;

internal sealed class EmbeddedAttribute : System.Attribute
{
}
