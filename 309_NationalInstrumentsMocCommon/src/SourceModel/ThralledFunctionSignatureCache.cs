using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Abstract class which manages function signatures that can be adapted.
    /// </summary>
    public abstract class ThralledFunctionSignatureCache : FunctionSignatureCache
    {
        /// <summary>
        /// The property symbol for the Thrall Map.
        /// </summary>
        public static readonly PropertySymbol ThrallMapPropertySymbol = ExposeStaticProperty<ThralledFunctionSignatureCache>(
            "ThrallMap",
            obj => obj.ThrallMap,
            (obj, value) => obj.ThrallMap = (ThrallMap)value,
            new ThrallMapSerializer(),
            ThrallMap.DefaultValue,
            PropertySymbolAttributes.NeedsSyncWriteTrap);

        /// <summary>
        /// Thrall Map describing the concrete data types of the thralls on this node.
        /// </summary>
        public ThrallMap ThrallMap { get; protected set; } = ThrallMap.DefaultValue;

        /// <inheritdoc />
        protected override bool ShouldProcessTransactionItem(TransactionItem transaction)
        {
            // Thrall map edits are judged on their content alone and never reach the base check.
            if (TryGetUpdatedThrallMapFromTransactionItem(transaction, out var thrallMap))
            {
                // Null and empty are treated as the same map, so moving between them does not
                // trigger reprocessing.
                if (BothThrallMapsAreNullOrEmpty(thrallMap, ThrallMap))
                {
                    return false;
                }

                // Reprocessing happens only when the map content really differs from the cached
                // one.
                return !ThrallMapHelper.AreThrallMapsEqual(thrallMap, ThrallMap);
            }

            return base.ShouldProcessTransactionItem(transaction);
        }

        /// <inheritdoc />
        protected override void HandleModelEdit(ModelEditsContext context, TransactionItem transactionItem)
        {
            // The cached map is updated before the base handles the edit, so base processing sees
            // the new map.
            if (TryGetUpdatedThrallMapFromTransactionItem(transactionItem, out var thrallMap))
            {
                ThrallMap = thrallMap;
            }

            base.HandleModelEdit(context, transactionItem);
        }

        /// <summary>
        /// Helper method that checks if a transaction item has a Thrall Map. This method will return the 
        /// Thrall Map, outputting null if none is found.
        /// </summary>
        /// <param name="transactionItem">The transaction item.</param>
        /// <param name="thrallMap">The Thrall Map.</param>
        /// <returns>True if it returns a non-null Thrall Map.</returns>
        private bool TryGetUpdatedThrallMapFromTransactionItem(TransactionItem transactionItem, out ThrallMap thrallMap)
        {
            if (transactionItem is PropertyTransactionItem propertyTransactionItem &&
                propertyTransactionItem.PropertyName == nameof(ThrallMap))
            {
                // For value changes and initialization, the value being applied is NewValue.
                if (propertyTransactionItem.State == TransactionState.ValueChanged ||
                    propertyTransactionItem.State == TransactionState.Initialized)
                {
                    thrallMap = (ThrallMap)propertyTransactionItem.NewValue;
                    return true;
                }
                
                // For document loads, the loaded map is read from OldValue rather than NewValue.
                if (propertyTransactionItem.State == TransactionState.DocumentLoaded)
                {
                    thrallMap = (ThrallMap)propertyTransactionItem.OldValue;
                    return true;
                }
            }

            // Any other item or state yields null and false, so callers fall back to base
            // handling.
            thrallMap = null;
            return false;
        }

        /// <summary>
        /// Helper method to check if two ThrallMaps are both null or empty.
        /// </summary>
        /// <param name="first">The first thrall map.</param>
        /// <param name="second">The second thrall map.</param>
        /// <returns>True if they are both null or empty, false otherwise.</returns>
        private static bool BothThrallMapsAreNullOrEmpty(ThrallMap first, ThrallMap second)
        {
            // Example: null paired with a map of Count 0 gives true; a map with one entry paired
            // with null gives false.
            return (first == null || first.Count == 0) && (second == null || second.Count == 0);
        }
    }

    /// <summary>
    /// Serializes a <see cref="ThrallMap"/>.
    /// </summary>
    internal sealed class ThrallMapSerializer : BaseMocCommonPropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var valueThrallMap = (ThrallMap)value;
            var stringToWrite = ThrallMapHelper.ThrallMapToString(valueThrallMap);
            generator.WriteValue(stringToWrite);
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            ThrallMap sourceThrallMapValue = (ThrallMap)sourceValue;
            ThrallMap targetThrallMapValue = (ThrallMap)targetValue;

            return ThrallMapHelper.AreThrallMapsEqual(sourceThrallMapValue, targetThrallMapValue);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The parsed map is returned even when parsing fails; callers must check the result
            // before using it.
            var result = ThrallMapHelper.TryParseThrallMapFromString(parser.PropertyValue, out var thrallMap);
            value = thrallMap;
            return result;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            // A map equal to the default is not written out, so default maps stay out of saved
            // files.
            return !AreEqual(currentValue, defaultValue);
        }
    }
}
