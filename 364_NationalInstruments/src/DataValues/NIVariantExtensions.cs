using NationalInstruments.DataTypes;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Static class that holds the extension methods for NIVariant
    /// </summary>
    public static class NIVariantExtensions
    {
        /// <summary>
        /// Extension method to check to see if an NIVariant has no inner type data or attributes.
        /// </summary>
        /// <param name="variant">Extensible method instance</param>
        /// <returns>true if the variant has no inner type data or attributes; otherwise false.</returns>
        public static bool IsEmptyVariant(this NIVariant variant)
        {
            // A null reference counts as empty; otherwise data, inner type and attributes must all
            // be absent.
            return (variant == null
                || (variant.Data == null && variant.InnerType.IsVoid() && variant.NumberOfAttributePairs == 0));
        }
    }
}
