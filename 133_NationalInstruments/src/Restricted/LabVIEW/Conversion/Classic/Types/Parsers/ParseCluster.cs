using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW cluster data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Cluster)]
    public class ParseCluster : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW cluster information and returns a <see cref="ClusterType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="ClusterType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A cluster's body is just the element list shared with functions. There are no flags
            // or trailing data.
            ClusterType clusterType = new ClusterType();
            ParseMultiContainerType(clusterType, typeParser);

            return clusterType;
        }
    }
}
