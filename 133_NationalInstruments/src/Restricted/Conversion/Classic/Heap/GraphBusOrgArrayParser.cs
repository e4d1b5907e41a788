/*
 * Parses an array of DigitalBusOrg records by reusing the single-record tag handling of
 * GraphBusOrgSpecialParser for each element. It is exported under the name GraphBusOrgArrayParser.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphBusOrgArrayParser
    /// </summary>
    [Export("GraphBusOrgArrayParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphBusOrgArrayParser : GraphBusOrgSpecialParser
    {
        /// <summary>
        /// Parse.
        /// </summary>
        /// <param name="data">data.</param>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parsed DigitalBusOrg.</returns>
        public override object Parse(object data, ITagParser tagParser)
        {
            // The lambda parses one element with the base Parse. The explicit cast throws
            // InvalidCastException if that result is not a DigitalBusOrg.
            return HeapParser.ParseArray(() => (DigitalBusOrg)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }
    }
}
