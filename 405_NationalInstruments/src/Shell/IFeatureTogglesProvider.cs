using System.Collections.Generic;
using System.Linq;
using NationalInstruments.FeatureToggles;


namespace NationalInstruments.Shell
{
    /// <summary>
    /// Interface for feature toggles provider which provides a collection of ToggleItems.
    /// </summary>
    /// <remarks><para>This interface should always be imported with
    /// MefComponentCreationPolicy.Shared.</para></remarks>
    public interface IFeatureTogglesProvider
    {
        /// <summary>
        /// Gets the feature toggles from the provider
        /// </summary>
        IEnumerable<FeatureToggleItem> FeatureToggles { get; }
    }
}
