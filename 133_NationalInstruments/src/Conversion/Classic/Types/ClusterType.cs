using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Aggregate type containing N-contained types laid out in the same manner as a C or
    /// C++ struct. The cluster is one dimension and is not variable. There is only one
    /// cluster type, there is not separate bundle/unbundle style cluster types. Results in
    /// compiler error if it appears in the heap.
    ///
    /// When a type constructor node is used with a cluster as an input there are keywords such as
    /// #Front, #Back, #All that refer to the first or last element. In the case of a cluster
    /// with ( bool. int, float) all, front and back all refer to bool. In the case of a VIA
    /// that has a variant attribute with an 'S' then the all, back, and front all refer to the
    /// same element and they are all defined to be the first element. When the 'S' is
    /// present it means the data is supplied by the user where as members of this type have
    /// to be fully defined.
    /// </summary>
    public class ClusterType : MultiContainerType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitClusterType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitClusterType(this);
        }

        /// <summary>
        /// Gets the Deep Index Count.
        /// For each cluster element, if it is a cluster we include its entire sub-tree,
        /// otherwise the element contributes 1 to this count.
        /// </summary>
        [ClassicSource("//labview/components/tdcore/trunk/17.0/source/tdcore/TDCluster.cpp#1", Symbol = "TDRCluster::GetNumEltsDeep")]
        public int DeepIndexCount
        {
            get
            {
                // Nested clusters count themselves plus their subtree; for example (bool, (int,
                // float)) gives 2 + 2 = 4. Arrays of clusters count as one.
                return Elements.Count + Elements.OfType<ClusterType>().Sum(clusterType => clusterType.DeepIndexCount);
            }
        }
    }
}
#pragma warning restore 618
