using System.Security.Cryptography;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Represents information related to product engagement. Used for 
    /// product intelligence data gathering and analysis.
    /// </summary>
    public interface IProductEngagementInfo
    {
        /// <summary>
        /// Gets the product key for the product.
        /// </summary>
        string ProductKey { get; }

        /// <summary>
        /// Gets the locale information associated with the product.
        /// </summary>
        string ProductLocale { get; }
    }
}
