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
        [System.ComponentModel.DefaultValue(null)]
        IEnumerable<BindingKeyword> RequiredKeywords { get; }

        /// <summary>
        /// The keywords that the service binds to.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        IEnumerable<BindingKeyword> BindsToKeywords { get; }

        /// <summary>
        /// The keywords that keep the service from binding.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        IEnumerable<BindingKeyword> ExcludedIfKeywords { get; }
    }
}
