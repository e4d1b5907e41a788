using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for any element that can hold text components.
    /// </summary>
    public interface IHtmlTextComponentHolder
    {
        /// <summary>
        /// Gets the text components.
        /// Dictionary Key: the component ID
        /// Dictionary Value: the text value.
        /// </summary>
        Dictionary<string, string> GetTextComponents {get;}
    }
}
