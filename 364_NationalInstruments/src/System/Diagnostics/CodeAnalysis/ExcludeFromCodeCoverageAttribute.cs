using System.Diagnostics.CodeAnalysis;

namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Silverlight lacks System.Diagnostics.CodeAnalysis, thus it also lacks this attribute.
    /// Since the namespaces don't overlap though, we can define it within our own namespace. This file becomes
    /// redundant if we are somewhere to compile against both Silverlight and .Net.
    /// </summary>
    [ConditionalAttribute("SILVERLIGHT_PLACEHOLDER_ATTRIBUTE")]
    [AttributeUsage(AttributeTargets.All)]
    // This is an exact replica of the official type, which produces a warning saying it IS used, not that it isn't
    [ExcludeFromCodeCoverage]
    public class ExcludeFromCodeCoverageAttribute : Attribute
    { }
}
