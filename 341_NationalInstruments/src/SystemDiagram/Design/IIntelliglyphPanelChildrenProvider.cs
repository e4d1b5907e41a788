using System.Collections;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the Children that will be used in the Intelliglyph Status panel.
    /// </summary>
    public interface IIntelliglyphPanelChildrenProvider
    {
        /// <summary>
        /// Gets the Children to be used in the Intelliglyph Status panel.
        /// </summary>
        IList IntelliglyphPanelChildren { get; }
    }
}
