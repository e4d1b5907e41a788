using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Gives the binding keywords that every element a definition factory creates carries (StaticBindingKeywords metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class StaticBindingKeywordsAttribute : Attribute
    {
        /// <summary>
        /// Gives the static binding keywords.
        /// </summary>
        /// <param name="keywords">The keywords, as binding keyword strings.</param>
        public StaticBindingKeywordsAttribute(params string[] keywords)
        {
            StaticBindingKeywords = Array.ConvertAll(keywords ?? new string[0], k => BindingKeyword.Parse(k).ToString());
        }

        /// <summary>
        /// Gets the static binding keywords in their expanded form.
        /// </summary>
        public string[] StaticBindingKeywords { get; }
    }
}
