/*
 * Resolves the diagram type IDs for a path selector's Value and StartPath to the path data type.
 * The export attributes register both IDs, and any other ID resolves to ValriTor.Unset.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportDiagramTypeIdResolver("PathSelectorProxy_Value")]
    [ExportDiagramTypeIdResolver("PathSelectorProxy_StartPath")]
    public class PathSelectorProxyTypeResolver : IDiagramTypeIdResolver
    {
        public ValriTor ResolveType(string typeId)
        {
            switch (typeId)
            {
                case "PathSelectorProxy_Value":
                case "PathSelectorProxy_StartPath":
                    return PFTypes.Path;
                default:
                    return ValriTor.Unset;
            }
        }
    }
}
