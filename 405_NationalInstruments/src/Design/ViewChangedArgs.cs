using System;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The data of a view model's <see cref="IElementViewModel.ViewChanged"/> event: its new and former visual.
    /// </summary>
    public class ViewChangedArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ViewChangedArgs"/> class.</summary>
        public ViewChangedArgs(IElementViewModel viewModel, PlatformVisual oldView, PlatformVisual view)
        {
            ViewModel = viewModel;
            OldView = oldView;
            View = view;
        }

        /// <summary>Gets the view model whose view changed.</summary>
        public IElementViewModel ViewModel { get; }

        /// <summary>Gets the former view.</summary>
        public PlatformVisual OldView { get; }

        /// <summary>Gets the new view.</summary>
        public PlatformVisual View { get; }
    }
}
