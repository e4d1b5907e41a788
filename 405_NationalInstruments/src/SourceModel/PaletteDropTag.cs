namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): 341's system diagram rules (the palette drop layout, the new content's hardware
    // aliases, the reparenting of a dropped item) and 351/381's DSP integration node rule ask whether a transaction is a
    // palette drop (HasTag(typeof(PaletteDropTag))); the placement of a palette item adds it.

    /// <summary>
    /// Marks a transaction that places an item dropped from a palette.
    /// </summary>
    public sealed class PaletteDropTag : BasicTag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteDropTag"/> class.
        /// </summary>
        public PaletteDropTag()
            : base(nameof(PaletteDropTag))
        {
        }
    }
}
