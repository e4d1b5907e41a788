using System;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Strings used for the card view mode property of <see cref="GraphViewModel"/>.
    /// </summary>
    public static class CardViewModes
    {
        /// <summary>
        /// String representation of the Show Statistics view mode for a thumbnail card.
        /// </summary>
        public static readonly string Statistics = "Statistics";

        /// <summary>
        /// String representation of the Show Cursors view mode for a thumbnail card.
        /// </summary>
        public static readonly string Cursors = "Cursors";
    }
}
