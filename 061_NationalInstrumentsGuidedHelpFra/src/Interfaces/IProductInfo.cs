using System.Collections.Generic;

namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Get product info.
    /// Import into the model so that SimpleData MEF dlls can
    /// access information about the running / hosting application.
    /// </summary>
    public interface IProductInfo
    {
        /// <summary>
        /// Gets the product info.
        /// </summary>
        /// <value>
        /// The product info.
        /// </value>
        Dictionary<string, string> ProductInfo { get; }
    }
}
