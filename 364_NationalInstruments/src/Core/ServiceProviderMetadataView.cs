using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A MEF Metadata view for <see cref="IServiceProvider"/> objects
    /// </summary>
    [Foundation.Preserve(AllMembers=true)]
    public class ServiceProviderMetadataView : MetadataViewBase, IServiceProviderMetadataView, IBindableService
    {
        /// <summary>
        /// Gets the required keywords. This must be set for any service involved to participate in
        /// <see cref="ServiceRegistry"/> dependency injection where there is a requirement being set.
        /// </summary>
        [MetadataSetter("SetRequiredKeywords")]
        public IEnumerable<BindingKeyword> RequiredKeywords { get; protected set; }

        protected void SetRequiredKeywords(object value)
        {
            // The metadata must be a string sequence. Any other non-null type throws
            // InvalidCastException. Null is stored as null, not as an empty list, and ToArray
            // parses every keyword immediately.
            RequiredKeywords = value == null ? null : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// Gets a list of keywords that are satisfied when injected into a dependency injection.
        /// See <see cref="BindingKeyword"/> for details.
        /// </summary>
        [MetadataSetter("SetBindsToKeywords")]
        public IEnumerable<BindingKeyword> BindsToKeywords { get; protected set; }

        protected void SetBindsToKeywords(object value)
        {
            BindsToKeywords = value == null ? null : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// Gets a list of keywords that exclude this instance from participating in a 
        /// <see cref="ServiceRegistry"/> injection.
        /// See <see cref="BindingKeyword"/> for details.
        /// </summary>
        [MetadataSetter("SetExcludingKeywords")]
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; protected set; }

        /// <summary>
        /// Gets the weighting when injecting a dependency. This is an optional value and defaults to zero.
        /// </summary>
        public double Weight { get; protected set; }

        /// <summary>
        /// This is the setter for ExcludedIfKeywords. It converts the value the same way as the
        /// required keywords setter: null stays null, and strings are parsed right away.
        /// </summary>
        protected void SetExcludingKeywords(object value)
        {
            ExcludedIfKeywords = value == null ? null : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        public ServiceProviderMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }
    }
}
