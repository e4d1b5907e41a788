using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for any element that can hold HTML components.
    /// </summary>
    public interface IHtmlComponentsHolder
    {
        /// <summary>
        /// Gets the set of child components.
        /// </summary>
        IEnumerable<Element> GetChildComponents { get; }
    }
}
