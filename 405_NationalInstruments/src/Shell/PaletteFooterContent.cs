using System.Collections.Generic;
using NationalInstruments.Core;

// Written new (declared in no part): the command content a document adds below a palette item of its docked palette
// (the docked palette view model shows the visuals of the content of each palette item's unique identifier).
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Command content shown in the docked palette below the item of <see cref="PaletteUniqueId"/>.
    /// </summary>
    public class PaletteFooterContent : VisualLayoutCommandContent
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteFooterContent"/> class.</summary>
        /// <param name="command">The command of the group.</param>
        /// <param name="paletteUniqueId">The unique identifier of the palette item the content stands below.</param>
        /// <param name="content">The content.</param>
        public PaletteFooterContent(ICommandEx command, string paletteUniqueId, IEnumerable<CommandContent> content)
            : base(command, null, content)
        {
            PaletteUniqueId = paletteUniqueId;
        }

        /// <summary>Gets the unique identifier of the palette item the content stands below.</summary>
        public string PaletteUniqueId { get; }
    }
}
