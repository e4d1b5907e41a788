/*
 * Read-only properties pairing a feature name with the attribute dictionary built from one Feature
 * element of a reply; the dictionary is held as passed.
 */
using System.Collections.Generic;

namespace NationalInstruments.Web.RalmeMex.Features
{
    public class LicensedWebFeature
    {
        public LicensedWebFeature(string name, IDictionary<string, string> attributes)
        {
            Name = name;
            Attributes = attributes;
        }

        public string Name { get; private set; }

        public IDictionary<string, string> Attributes { get; private set; }

    }
}
