/*
 * Wraps the list of features returned by one lookup and exposes it only as an IEnumerable.
 */
using System.Collections.Generic;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class LicensedWebFeatureSet
    {
        private List<LicensedWebFeature> _features;

        public IEnumerable<LicensedWebFeature> Features
        {
            get
            {
                // Returns the stored list itself, so it shows whatever that list holds and is null
                // if null was passed in.
                return _features;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public LicensedWebFeatureSet(List<LicensedWebFeature> features)
        {
            this._features = features;
        }
    }
}
