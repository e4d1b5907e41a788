using System;
using System.Diagnostics;

namespace NationalInstruments.TextCode.Compiler
{

    /// <summary>
    /// Marks code has hacks, using this class to tie back to crnu where its reported.
    /// </summary>
    [Conditional("DEBUG")]
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    internal sealed class QuaneniaIssueAttribute : Attribute
    {
        /// <summary>
        /// Id of crnu issue
        /// </summary>
        public string TickedId { get; set; }
    }

}
