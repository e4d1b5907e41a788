using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A service that binds only where the current binding keywords allow it.
    /// </summary>
    public interface IBindableService
    {
        /// <summary>
        /// The keywords that must all be present for the service to bind.
        /// </summary>
        IEnumerable<BindingKeyword> RequiredKeywords { get; }

        /// <summary>
        /// The keywords that the service binds to.
        /// </summary>
        IEnumerable<BindingKeyword> BindsToKeywords { get; }

        /// <summary>
        /// The keywords that keep the service from binding.
        /// </summary>
        IEnumerable<BindingKeyword> ExcludedIfKeywords { get; }
    }
}
