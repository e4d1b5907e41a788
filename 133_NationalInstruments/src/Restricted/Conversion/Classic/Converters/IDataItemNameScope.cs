using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Interface to convert and apply naming scheme used for type++ data names
    /// </summary>
    public interface IDataItemNameScope
    {
        /// <summary>
        /// Processes the data item names.
        /// </summary>
        /// <param name="uniqueName">The unique name.</param>
        /// <param name="sanitize">if set to <c>true</c> [sanitize].</param>
        /// <returns>The full name with the prefix and sanitize configured.</returns>
        string ProcessDataItemName(INameSource uniqueName, bool sanitize);
    }
}
