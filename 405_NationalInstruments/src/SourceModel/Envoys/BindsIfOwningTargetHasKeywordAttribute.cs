using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares it in this generation): the metadata of envoy service factories that bind only to envoys
    // whose owning target has a keyword (IEnvoyServiceMetadataView.BindsIfOwningTargetHasKeyword); 351's, 313's, 325's,
    // 295's, 341's and others' factories carry it.

    /// <summary>
    /// Binds a service factory only to envoys whose owning target has the given keyword (BindsIfOwningTargetHasKeyword
    /// metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class BindsIfOwningTargetHasKeywordAttribute : Attribute
    {
        /// <summary>
        /// Binds when the owning target has the keyword <paramref name="keyword"/>.
        /// </summary>
        /// <param name="keyword">The keyword, as a binding keyword string.</param>
        public BindsIfOwningTargetHasKeywordAttribute(string keyword)
        {
            BindsIfOwningTargetHasKeyword = BindingKeyword.Parse(keyword).ToString();
        }

        /// <summary>
        /// Binds when the owning target has the keyword <paramref name="localName"/> of the XML namespace
        /// <paramref name="namespaceName"/>.
        /// </summary>
        /// <param name="localName">The keyword's local name.</param>
        /// <param name="namespaceName">The keyword's namespace, or empty.</param>
        public BindsIfOwningTargetHasKeywordAttribute(string localName, string namespaceName)
        {
            BindsIfOwningTargetHasKeyword = new BindingKeyword(localName, namespaceName).ToString();
        }

        /// <summary>
        /// Gets the keyword in its expanded form.
        /// </summary>
        public string BindsIfOwningTargetHasKeyword { get; }
    }
}
