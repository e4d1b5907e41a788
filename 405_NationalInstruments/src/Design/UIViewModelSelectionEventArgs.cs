using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): what a panel element's view model tells its followers (362's
    // control view model moves the control's label into and out of the selection with the control).

    /// <summary>The selection of a panel element's view model: how it was selected, from where, with which selection.</summary>
    public class UIViewModelSelectEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="UIViewModelSelectEventArgs"/> class.</summary>
        public UIViewModelSelectEventArgs(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            Mode = mode;
            Source = source;
            ElementSelection = elementSelection;
            Position = position;
        }

        /// <summary>Gets how the view model was selected.</summary>
        public DesignerSelectionMode Mode { get; }

        /// <summary>Gets the visual pressed, or the null visual.</summary>
        public PlatformVisual Source { get; }

        /// <summary>Gets the selection the view model joined, or null.</summary>
        public ElementSelection ElementSelection { get; }

        /// <summary>Gets where the press was.</summary>
        public UIPosition Position { get; }
    }

    /// <summary>The deselection of a panel element's view model.</summary>
    public class UIViewModelDeselectEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="UIViewModelDeselectEventArgs"/> class.</summary>
        public UIViewModelDeselectEventArgs(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            WasHardSelected = wasHardSelected;
            DeselectSoftSelectionOnly = deselectSoftSelectionOnly;
        }

        /// <summary>Gets whether the view model was selected (not only shown as interacted with).</summary>
        public bool WasHardSelected { get; }

        /// <summary>Gets whether only its soft selection went.</summary>
        public bool DeselectSoftSelectionOnly { get; }
    }

    /// <summary>
    /// A view model that gives the palette the keywords of its context (what the palette offers beside it).
    /// </summary>
    public interface IPaletteContext
    {
        /// <summary>Gets the keywords of the context.</summary>
        System.Collections.Generic.IEnumerable<string> Keywords { get; }
    }
}
