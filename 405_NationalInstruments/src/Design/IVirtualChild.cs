using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 238 holds another part's interface of this name): a child view
    // model whose view is made and let go of by its parent's control (309's docked constant rollover and cluster constant).

    /// <summary>A view model whose view its parent makes when the child is shown and lets go of when it is taken out.</summary>
    public interface IVirtualChild
    {
        /// <summary>Makes the child's view under its parent's view.</summary>
        /// <param name="parent">The parent's view (the null visual: none).</param>
        /// <returns>The view, or the null visual.</returns>
        PlatformVisual CreateView(PlatformVisual parent);

        /// <summary>Lets go of the child's view.</summary>
        void DisposeView();
    }
}
