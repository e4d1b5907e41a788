using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    [Export("DDOOrDCOValueTypeParserStdNumeric", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/StdNum.cpp#16", Symbol = "StdNumeric::LoadMinMaxInc")]
    internal class DDOOrDCOValueTypeParserStdNumeric : DDOOrDCOValueTypeParser
    {
        /// <summary>
        /// The first cluster element is used as the domain type.
        /// </summary>
        protected override BaseType HandleCluster(ClusterType cluster)
        {
            // According to openG specification, domain parameter
            // "is not valid in 2013 with DCOs (use the VALUE instead)"
            // so use it for DCO classes.
            return cluster.Elements[0];
        }

        protected override bool UseSpecialFixedPointParsing()
        {
            // Follow LabVIEW behavior:
            // no matter how many bytes is required for serialization/DCO parameter,
            // MSW is used to serialize the FXP value.
            return true;
        }
    }
}
