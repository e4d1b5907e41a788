using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A service of a property's metadata telling that the property's differences are not shown to the user (when two
    /// models are compared), and why.
    /// </summary>
    public sealed class DifferenceNotSupportedMetadata
    {
        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="reason">Why the differences are not shown.</param>
        public DifferenceNotSupportedMetadata(string reason)
        {
            Reason = reason;
        }

        /// <summary>Gets why the differences are not shown.</summary>
        public string Reason { get; }
    }

    /// <summary>
    /// Declares the comparison metadata of property symbols.
    /// </summary>
    public static class DifferenceNotSupportedMetadataExtensions
    {
        /// <summary>
        /// Marks a property as one whose differences are not shown to the user.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="reason">Why.</param>
        /// <returns>The property.</returns>
        public static PropertySymbol WithDifferenceNotSupportedMetadata(this PropertySymbol symbol, string reason)
        {
            symbol.AttachService(new DifferenceNotSupportedMetadata(reason), symbol.OwningType);
            return symbol;
        }
    }
}
