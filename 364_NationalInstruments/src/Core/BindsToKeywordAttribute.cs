using Foundation;
using System;
using System.ComponentModel.Composition;


namespace NationalInstruments.Core
{
    /// <summary>
    /// Attribute that can be applied to a plugin so that it will only be instantiated if binding context contains this keyword.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = true), Preserve(AllMembers = true)]
    public sealed class BindsToKeywordAttribute : Attribute
    {
        private readonly string _keyword;

        /// <summary>
        /// Initializes a new instance of the <see cref="BindsToKeywordAttribute" /> class.
        /// </summary>
        public BindsToKeywordAttribute(string bindsToKeyword)
        {
            // The string is stored as given and not validated. The overloads below normalise
            // through BindingKeyword.ToString.
            _keyword = bindsToKeyword;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindsToKeywordAttribute" /> class.
        /// </summary>
        public BindsToKeywordAttribute(string bindsToKeyword, string namespaceName) : this(new BindingKeyword(bindsToKeyword, namespaceName))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindsToKeywordAttribute" /> class.
        /// </summary>
        /// <param name="bindingKeyword">the binding keyword of which to bind to</param>
        public BindsToKeywordAttribute(BindingKeyword bindingKeyword)
        {
            // This stores the expanded form, for example "{ns}k", so metadata readers can parse it
            // back with BindingKeyword.Parse.
            _keyword = bindingKeyword.ToString();
        }

        /// <summary>
        /// Gets the binding keywords that we should bind to
        /// </summary>
        public string BindsToKeywords
        {
            get { return _keyword; }
        }
    }
}
