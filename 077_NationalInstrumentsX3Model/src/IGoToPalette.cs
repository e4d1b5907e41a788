using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Provide an easy way for a panel to request to push the pallette out to be clearly visible.
    /// </summary>
    public interface IGoToPalette
    {
        /// <summary>
        /// Event that is triggered to request the pallette to open.
        /// </summary>
        event EventHandler<GoToPaletteEventArgs> GoToPalette;
    }
}
