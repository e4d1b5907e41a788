using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The export key has to equal the type id that ResolveType compares against.
    /// </summary>
    [ExportDiagramTypeIdResolver(TopLeftVisibleCellTypeId)]
    public class TabularProxyTypeResolver : IDiagramTypeIdResolver
    {
        private const string TopLeftVisibleCellTypeId = "TableProxy_TopLeftVisibleCell";

        /// <summary>
        /// Returns an <see cref="ValriTor"/> for the given type id
        /// </summary>
        /// <param name="typeId"> type id to resolve</param>
        /// <returns> the resolved <see cref="ValriTor"/>, or <see cref="ValriTor.Unset"/> if the typeId is not recognized</returns>
        public ValriTor ResolveType(string typeId)
        {
            if (typeId == TopLeftVisibleCellTypeId)
                return TopLeftVisibleCellType;

            // Any unrecognized id, including null, resolves to Unset, so other resolvers can claim
            // it.
            return ValriTor.Unset;
        }

        public static ValriTor TopLeftVisibleCellType
        {
            get
            {
                // A fresh cluster type is built on every read. The two unsigned 32-bit fields are
                // ordered Row first, then Column.
                NIClusterBuilder builder = PFTypes.Factory.DefineCluster();
                builder.DefineField(PFTypes.Factory.UInt32, "Row");
                builder.DefineField(PFTypes.Factory.UInt32, "Column");
                return builder.CreateType();
            }
        }
    }
}
