/*
 * Link ref tagged InstanceVIToOwnerVIRef that adds no reading of its own; it only changes how its
 * dependency is classified.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.InstanceVIToOwnerVIRef)]
    [ClassicSource("//labview/branches/2013/dev/source/InstanceVIs/InstanceVIRefs.cpp#1", Symbol = "InstanceVIToOwnerVIRef")]
    internal class InstanceVIToOwnerVILinkRef : LinkRef
    {
        public override DependencyType DependencyType
        {
            get
            {
                // Returns Unneeded on every access; no condition can yield another value.
                return DependencyType.Unneeded;
            }
        }
    }
}
