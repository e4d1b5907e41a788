/*
 * Read-only result types for the features call: a set that exposes the list of features it was
 * given, and a feature that pairs a name with its attribute dictionary.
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
                return _features;
            }
        }

        /// <summary>
        /// The list is stored as passed, not copied, so later changes to it show through Features.
        /// </summary>
        public LicensedWebFeatureSet(List<LicensedWebFeature> features)
        {
            _features = features;
        }
    }

    public class LicensedWebFeature
    {
        public string Name
        {
            get;
            private set;
        }

        public IDictionary<string, string> Attributes
        {
            get;
            private set;
        }

        /// <summary>
        /// The attribute dictionary is likewise stored by reference.
        /// </summary>
        public LicensedWebFeature(string name, IDictionary<string, string> attributes)
        {
            Name = name;
            Attributes = attributes;
        }
    }
}
