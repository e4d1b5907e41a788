using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An attribute which specifies the required keyword for a MEF extension.
    /// If specified the keyword should be a valid keyword from legacy. (see RuntimeSettings)
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class RequiredKeywordAttribute : Attribute
    {
        private readonly string _keyword;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredKeywordAttribute"/> class.
        /// </summary>
        /// <param name="requiredKeyword">The required keyword, annotated with a namespace, which should have been discovered.
        /// e.g. ActiveProject.LabVIEW will be translated into a BindingKeyword.
        /// Legacy keywords discovered via the LabVIEW.override.exe.config file will match.</param>
        public RequiredKeywordAttribute(string requiredKeyword)
        {
            _keyword = requiredKeyword;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredKeywordAttribute"/> class.
        /// </summary>
        /// <param name="requiredKeyword">The required keyword.</param>
        /// <param name="namespaceName">The namespace name to resolve the required keyword.</param>
        public RequiredKeywordAttribute(string requiredKeyword, string namespaceName)
        {
            _keyword = new BindingKeyword(requiredKeyword, namespaceName).ToString();
        }

        /// <summary>
        /// Gets the filtering keywords.
        /// </summary>
        /// <value>
        /// A string representing the binding keyword filter.
        /// </value>
        public string RequiredKeywords => _keyword;
    }
}
