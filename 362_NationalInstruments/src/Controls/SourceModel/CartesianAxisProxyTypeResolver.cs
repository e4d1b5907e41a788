using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Registers the structure of the OnLineScale range cluster.
    /// </summary>
    [ExportDiagramTypeIdResolver("ScaleProxy_Range")]
    public class CartesianAxisProxyTypeResolver : IDiagramTypeIdResolver
    {
        /// <summary>
        /// Resolves the range type for its type id.
        /// </summary>
        public ValriTor ResolveType(string typeId)
        {
            // Only this one id resolves; ValriTor.Unset tells the caller the id belongs to some
            // other resolver.
            if (typeId == "ScaleProxy_Range")
            {
                return AxisRangeType;
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns the structure of the OnLineScale range
        /// </summary>
        public static ValriTor AxisRangeType
        {
            get
            {
                // A new cluster with double Minimum and Maximum fields in that order is built on
                // each read; field order and names make up the type's identity.
                var clusterType = PFTypes.Factory.DefineCluster();
                clusterType.DefineField(PFTypes.Factory.Double, "Minimum");
                clusterType.DefineField(PFTypes.Factory.Double, "Maximum");
                return clusterType.CreateType();
            }
        }
    }
}
