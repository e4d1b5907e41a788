using Foundation;
using System;
using System.ComponentModel.Composition;


namespace NationalInstruments.Core
{
    /// <summary>
    /// Attribute that can be applied to a plugin so that it will not be instantiated if binding context contains this keyword.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = true), Preserve(AllMembers = true)]
    public sealed class ExcludedIfKeywordAttribute : Attribute
    {
        private readonly string _excludedIfKeyword;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcludedIfKeywordAttribute" /> class.
        /// </summary>
        public ExcludedIfKeywordAttribute(string excludedIfKeyword)
        {
            _excludedIfKeyword = excludedIfKeyword;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcludedIfKeywordAttribute" /> class.
        /// </summary>
        public ExcludedIfKeywordAttribute(string excludedIfKeyword, string namespaceName)
        {
            // Unlike the single-argument constructor, this one validates the keyword and stores it
            // in the expanded "{namespace}local" form.
            _excludedIfKeyword = new BindingKeyword(excludedIfKeyword, namespaceName).ToString();
        }

        /// <summary>
        /// Gets the binding keywords that will exclude this part from being instantiated
        /// </summary>
        public string ExcludedIfKeywords
        {
            get { return _excludedIfKeyword; }
        }
    }
}
