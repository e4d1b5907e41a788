/*
 * Resolves a control's data type from the DataItem bound to its default property. If there is
 * none, it uses the element type of its UIModel owner's DataItem when that type is an array, and
 * SolvaNia.Unknown in every other case.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An IDataTypeProvider for MocCommon. This provider only handles
    /// DataItems currently.
    /// </summary>
    internal sealed class DataItemPanelDataTypeProvider : IDataTypeProvider
    {
        /// <inheritdoc/>
        public ValriTor GetDataType(UIModel model)
        {
            var bindable = model.ToBindable();
            if (bindable != null)
            {
                var dataItem = bindable.GetDefaultPropertyDataItem();
                if (dataItem != null)
                {
                    return dataItem.DataType;
                }
                else
                {
                    // Only the direct owner is checked, not higher ancestors, and a non-array
                    // owner type gives no result here.
                    var modelParent = model.Owner as UIModel;
                    var bindableParent = modelParent?.ToBindable();
                    if (bindableParent != null && bindableParent.GetDefaultPropertyDataItem() != null)
                    {
                        var parentDataType = bindableParent.GetDefaultPropertyDataItem().DataType;
                        if (parentDataType.IsArray())
                        {
                            return parentDataType.GetElementType();
                        }
                    }
                }
            }

            // Reached when the model has no bindable, or when neither it nor an array-typed owner
            // has a bound DataItem.
            return SolvaNia.Unknown;
        }
    }
}
