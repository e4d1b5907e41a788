using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides additional informationally neccesary for model swapping when no expected catalog items exist.
    /// </summary>
    public interface IModelSwapInfoService
    {
        /// <summary>
        /// Gets the list of swappable catalog item names.
        /// </summary>
        /// <param name="content">The content that is being swapped.</param>
        /// <returns>The list of swappable catalog items.</returns>
        IEnumerable<XName> GetSwappableCatalogItems(ISystemModelContent content);
    }
}
