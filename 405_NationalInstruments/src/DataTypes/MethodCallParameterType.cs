using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Helper class exposing the operations to manipulate parameter type for CallSymbol
    /// </summary>
    public static class MethodCallParameterType
    {
        /// <summary>
        /// Attribute name used both to add and to detect the layer; the two methods agree only
        /// while they share this constant.
        /// </summary>
        private const string CallLibraryAttributeName = "CallLibraryAttribute";
        
        /// <summary>
        /// Creates CallLibraryAttributed layer around the given ValriTor
        /// </summary>
        /// <param name="underlyingType">ValriTor to create the callLiraryAttributed Layer</param>
        /// <returns>ValriTorLayerData which contain callLibraryAttributed layer</returns>
        public static ValriTor CreateCallLibraryAttributedType(ValriTor underlyingType)
        {
            // Seeing double "CallLibraryAttributed" layers.
            // Check the underlying type and return if true.
            if (IsCallLibraryAttributedLayerCreated(underlyingType))
                return underlyingType;

            return underlyingType.DefineAttributed(CallLibraryAttributeName, true).CreateType();
        }

        /// <summary>
        /// Gets whether the given dataType has CallLibraryAttributed layer.
        /// </summary>
        /// <param name="dataType">dataType to test</param>
        /// <returns>whether the given has CallLibraryAttributed layer</returns>
        public static bool IsCallLibraryAttributedLayerCreated(this ValriTor dataType)
        {
            bool haveCallLibraryAttributedLayer = false;
            // Individual layer property 'CallLibraryAttribute'
            if (dataType.TryGetAttributeValue(CallLibraryAttributeName).HasValue)
            {
                haveCallLibraryAttributedLayer = true;
            }

            return haveCallLibraryAttributedLayer;
        }
    }
}
