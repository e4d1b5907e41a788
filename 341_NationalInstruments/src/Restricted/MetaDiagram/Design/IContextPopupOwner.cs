using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// An owner of a context popup.
    /// </summary>
    internal interface IContextPopupOwner
    {
        /// <summary>
        /// Determines whether to show its context popup and opens it.
        /// </summary>
        /// <returns>The NullVisual if its context menu should not be shown, otherwise the <see cref="PlatformVisual"/> to this instance.</returns>
        PlatformVisual OpenContextPopup();
    }
}
