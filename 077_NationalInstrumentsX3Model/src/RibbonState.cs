using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// The state of the X3 Ribbon UI (by Client Extension).
    /// </summary>
    public enum RibbonState
    {
        /// <summary>
        /// Ribbon is hidden.
        /// </summary>
        RibbonState_Hidden,
        /// <summary>
        /// Ribbon is shown.
        /// </summary>
        RibbonState_Visible        
    }
}
