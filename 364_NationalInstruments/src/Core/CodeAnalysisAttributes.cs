using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Indicates to code analysis that the string literal rules are exempted for the target
    /// of this attribute, within the given scope.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    [Conditional("CODE_ANALYSIS")]
    [ExcludeFromCodeCoverage]
    public sealed class ExemptFromStringLiteralsRuleAttribute : Attribute
    {
        /// <summary>
        /// Disabled Scope flag.
        /// </summary>
        public const string Disabled = "Disabled";

        /// <summary>
        /// BaseClass Scope flag.
        /// </summary>
        public const string BaseClass = "BaseClass";

        /// <summary>
        /// Class Scope flag.
        /// </summary>
        public const string Class = "Class";

        /// <summary>
        /// Method Scope flag.
        /// </summary>
        public const string Method = "Method";

        /// <summary>
        /// Constant Scope flag.
        /// </summary>
        public const string Constant = "Constant";

        /// <summary>
        /// File Scope flag.
        /// </summary>
        public const string File = "File";

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public ExemptFromStringLiteralsRuleAttribute()
        {
            // Properties start as empty strings rather than null, unlike the sibling attributes.
            Scope = string.Empty;
            Target = string.Empty;
            Justification = string.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating the scope of the attribute.
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets a member or type that should be the target of the attribute.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied.
        /// </summary>
        public string Justification { get; set; }
    }

    /// <summary>
    /// Indicates to code analysis that the target accepts string literal arguments
    /// that do not need to be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    [Conditional("CODE_ANALYSIS")]
    [ExcludeFromCodeCoverage]
    public sealed class AcceptsStringLiteralArgumentsAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public AcceptsStringLiteralArgumentsAttribute()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating the scope of the attribute.
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets a member or type that should be the target of the attribute.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied.
        /// </summary>
        public string Justification { get; set; }
    }

    /// <summary>
    /// Indicates to code analysis that external code may accept string literal arguments
    /// that do not need to be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    [Conditional("CODE_ANALYSIS")]
    [ExcludeFromCodeCoverage]
    public sealed class AllowExternalCodeToAcceptStringLiteralArgumentsAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public AllowExternalCodeToAcceptStringLiteralArgumentsAttribute()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating the scope of the attribute.
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Gets or sets a member or type that should be the target of the attribute.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied.
        /// </summary>
        public string Justification { get; set; }
    }

    /// <summary>
    /// Indicates to code analysis that the implementation of the target is allowed to use string literals.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    [Conditional("CODE_ANALYSIS")]
    [ExcludeFromCodeCoverage]
    public sealed class ImplementationAllowedToUseStringLiteralsAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied for diagnostics and code reviews.
        /// </summary>
        public string Justification { get; set; }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public ImplementationAllowedToUseStringLiteralsAttribute()
        {
        }
    }

    /// <summary>
    /// Indicates to code analysis that the given literal is allowed without localization.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    [Conditional("CODE_ANALYSIS")]
    [ExcludeFromCodeCoverage]
    public sealed class AllowThisNonLocalizedLiteralAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public AllowThisNonLocalizedLiteralAttribute(string literal)
        {
            // Literal is settable only through the constructor; AllowMultiple lets one target list
            // several literals.
            Literal = literal;
        }

        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied for diagnostics and code reviews.
        /// </summary>
        public string Justification { get; set; }

        /// <summary>
        /// Gets or sets exempted literal.
        /// </summary>
        public string Literal { get; private set; }
    }

    /// <summary>
    /// Indicates to code analysis that the target uses string literals which are still to be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = true)]
    [Conditional("CODE_ANALYSIS")]
    [Conditional("ALLOW_TODO_EXEMPTIONS")]
    [ExcludeFromCodeCoverage]
    public sealed class TodoLocalizationAcceptsStringLiteralsAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets justification text as to why the attribute should be applied for diagnostics and code reviews.
        /// </summary>
        public string Justification { get; set; }
    }
}
