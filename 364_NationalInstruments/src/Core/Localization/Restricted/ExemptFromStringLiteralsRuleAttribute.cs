using System;
using System.Diagnostics;

namespace NationalInstruments.Core.Localization.Restricted
{
    /// <summary>
    /// ExemptFromStringLiteralsRuleAttribute class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true), Conditional("CODE_ANALYSIS")]
    public sealed class ExemptFromStringLiteralsRuleAttribute : Attribute
    {
        /// <summary>
        /// Disabled.
        /// </summary>
        public const string Disabled = "Disabled";
        /// <summary>
        /// BaseClass.
        /// </summary>
        public const string BaseClass = "BaseClass";
        /// <summary>
        /// Class.
        /// </summary>
        public const string Class = "Class";
        /// <summary>
        /// Method.
        /// </summary>
        public const string Method = "Method";
        /// <summary>
        /// Constant.
        /// </summary>
        public const string Constant = "Constant";
        /// <summary>
        /// File.
        /// </summary>
        public const string File = "File";
        
        /// <summary>
        /// Scope.
        /// </summary>
        public string Scope { get; set; }
        /// <summary>
        /// Target.
        /// </summary>
        public string Target { get; set; }
        /// <summary>
        /// Justification.
        /// </summary>
        public string Justification { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExemptFromStringLiteralsRuleAttribute()
        {
            // Empty strings rather than null, so unset named arguments still read as strings.
            Scope = string.Empty;
            Target = string.Empty;
            Justification = string.Empty;
        }
    }  
}
