/*
 * Resolves the type id "ComboBoxSelectorProxy_ItemsAndValues" to an array of clusters holding two
 * string fields, "String" and "Value". Any other id gets ValriTor.Unset. The array type is built
 * on the first matching call and cached in a static field for later calls.
 */
using NationalInstruments.DataTypes;
using System;


namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes proxy type of the items and values of a ComboBoxSelector.
    /// </summary>
    [ExportDiagramTypeIdResolverAttribute("ComboBoxSelectorProxy_ItemsAndValues")]
    public class ComboBoxSelectorProxyTypeResolver : IDiagramTypeIdResolver
    {
        /// <inheritdoc />
        public ValriTor ResolveType(string typeId)
        {
            if (typeId == "ComboBoxSelectorProxy_ItemsAndValues")
            {
                // Unset doubles as the "not built yet" marker for the cached type.
                if (_itemsAndValuesProxyPropertyType == ValriTor.Unset)
                {
                    var itemsAndValuesProxyPropertyTypeBuilder = PFTypes.Factory.DefineCluster();
                    itemsAndValuesProxyPropertyTypeBuilder.DefineField(PFTypes.String, "String");
                    itemsAndValuesProxyPropertyTypeBuilder.DefineField(PFTypes.String, "Value");
                    _itemsAndValuesProxyPropertyType = itemsAndValuesProxyPropertyTypeBuilder.CreateType().MakeArray();
                }
                return _itemsAndValuesProxyPropertyType;
            }
            // Unset tells the caller that this resolver does not handle the id.
            return ValriTor.Unset;
        }

        private static ValriTor _itemsAndValuesProxyPropertyType = ValriTor.Unset;
    }
}
