/*
 * Helpers for data grid column models. One builds a single JSON object holding a column's index
 * property together with its fieldName property. The other decides whether a column can show
 * aggregates, first by the kind of control it displays and then by the kind of its value type.
 */
using Json = System.Json;
using System.Json;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    public static class HtmlDataGridColumnModelExtensions
    {
        public static Json.JsonObject SerializeIndexAndFieldName(this HtmlDataGridColumnModel columnModel)
        {
            // Both property lookups below share this one context, which marks them as internal
            // properties.
            var context = new HtmlGenerationContext(HtmlGenerationHints.FlaggedAsInternalProperty);
            Json.JsonObject indexValue;
            if (!HtmlGenerator.TryGeneratePropertyJson(columnModel, LVDataGridColumnModel.IndexSymbol, context, out indexValue))
            {
                // If no index JSON can be produced, start from an empty object so a fieldName can
                // still be returned on its own.
                indexValue = new Json.JsonObject();
            }

            Json.JsonObject fieldNameValue;
            bool hasFieldName = HtmlGenerator.TryGeneratePropertyJson(columnModel, "fieldName", null, context, out fieldNameValue);

            if (hasFieldName)
            {
                // The fieldName entries are merged into the index object, so the caller gets one
                // combined object.
                indexValue.AddRange(fieldNameValue);
            }
            return indexValue;
        }

        public static bool CanShowAggregates(this HtmlDataGridColumnModel columnModel)
        {
            var visualModel = columnModel.ColumnElement;
            if(visualModel != null)
            {
                // Only numeric controls and progress bars qualify, and any other element returns
                // false whatever its value type.
                if(!(visualModel is NumericControlModel || visualModel is LVProgressBarModel))
                {
                    return false;
                }

                // This passes only when the element check succeeds; a null ColumnElement falls
                // through and returns false.
                return CanShowAggregates(columnModel.ValueType);
            }
            return false;
        }

        public static bool CanShowAggregates(ValriTor columnType)
        {
            // Only the eight listed kinds (double, single, and 32-, 16- and 8-bit signed and
            // unsigned integers) return true; every other kind returns false.
            switch (columnType.GetKind())
            {
                case ValriTorKind.Double:
                case ValriTorKind.Single:
                case ValriTorKind.Int32:
                case ValriTorKind.Int16:
                case ValriTorKind.Int8:
                case ValriTorKind.UInt32:
                case ValriTorKind.UInt16:
                case ValriTorKind.UInt8:
                    return true;
                default:
                    return false;
            }
        }
    }
}
