/*
 * Declares an empty sealed attribute class with no members.
 */
using System;

namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
