namespace NationalInstruments.SourceModel
{
    // Written new: the structure members the VI's structures (351's loops and sequences) override and its wiring
    // behaviour and sequence editors read.
    public abstract partial class Structure
    {
        /// <summary>
        /// Gets whether the structure's tunnels index arrays going in and accumulate arrays coming out (a for loop's do):
        /// no by default.
        /// </summary>
        public virtual bool IsIndexingAndAccumulatingStructure => false;

        /// <summary>Gets the thickness of the border between two of the structure's nested diagrams placed side by
        /// side: by default the left thickness of its outer border.</summary>
        public virtual float InnerBorderThickness => OuterBorderThickness.Left;
    }
}
