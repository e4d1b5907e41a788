/*
 * Resolves the diagram type id VariantProxy_Value, the same string it is exported under, to the
 * Variant data type; any other id yields ValriTor.Unset.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportDiagramTypeIdResolver("VariantProxy_Value")]
    public class VariantTypeResolver : IDiagramTypeIdResolver
    {
        /// <summary>
        /// ResolveType.
        /// </summary>
        /// <param name="typeId">Type ID</param>
        /// <returns>Type.</returns>
        public ValriTor ResolveType(string typeId)
        {
            if (typeId == "VariantProxy_Value")
            {
                return PFTypes.Variant;
            }

            return ValriTor.Unset;
        }
    }
}
