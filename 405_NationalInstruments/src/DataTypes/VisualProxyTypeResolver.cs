namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Resolves the custom type ids of the properties every visual's proxy has (the panel runtime's GObjectProxy):
    /// its position, size and bounds, which the runtime marshals as clusters of singles named as below. Resolvers of
    /// other proxies derive from it and hand it the ids they don't know.
    /// </summary>
    [ExportDiagramTypeIdResolver(SizeTypeId)]
    [ExportDiagramTypeIdResolver(PositionTypeId)]
    [ExportDiagramTypeIdResolver(BoundsTypeId)]
    public class VisualProxyTypeResolver : IDiagramTypeIdResolver
    {
        private const string SizeTypeId = "GObjectProxy_Size";
        private const string PositionTypeId = "GObjectProxy_Position";
        private const string BoundsTypeId = "GObjectProxy_Bounds";

        /// <inheritdoc />
        public virtual ValriTor ResolveType(string typeId)
        {
            switch (typeId)
            {
                case SizeTypeId:
                    return SingleCluster("Width", "Height");
                case PositionTypeId:
                    return SingleCluster("Left", "Top");
                case BoundsTypeId:
                    return SingleCluster("Left", "Top", "Width", "Height");
                default:
                    return ValriTor.Unset;
            }
        }

        private static ValriTor SingleCluster(params string[] fieldNames)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            foreach (var fieldName in fieldNames)
            {
                builder.DefineField(SolvaNia.Single, fieldName);
            }
            return builder.CreateType();
        }
    }
}
