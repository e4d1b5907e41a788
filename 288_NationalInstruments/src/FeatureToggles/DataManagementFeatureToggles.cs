using System.Collections.Generic;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    ///  Classes that are marked with the ExportFeatureToggles attribute define a list of a feature toggles for a package.
    ///  Each package should have a ExportFeatureToggles class to be able to register its feature toggles.
    ///  <see cref="FeatureToggles"/>
    /// </summary>
    [ExportFeatureToggles]
    public class DataManagementFeatureToggles : IFeatureTogglesProvider
    {
        /// <summary>
        /// Gets the feature toggles.
        /// </summary>
        /// <value>The feature toggles.</value>
        public IEnumerable<FeatureToggleItem> FeatureToggles
        {
            get
            {
                // The getter is an iterator, so yield break makes it return an empty sequence;
                // this package currently registers no feature toggles but still exports the
                // provider.
                yield break;
            }
        }
    }
}
