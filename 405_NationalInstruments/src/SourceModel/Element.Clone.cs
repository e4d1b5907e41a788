using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    // Written new: the copy of an element that 309's icon caches, 295's entry points and 390's configuration references
    // ask of the element itself (MergeScript.CloneElement).
    public partial class Element
    {
        /// <summary>Copies the element through a merge script (<see cref="MergeScript.CloneElement"/>).</summary>
        /// <param name="host">The host whose factories make the copy; the element's own host when null.</param>
        /// <returns>The copy, or null when no factory makes it.</returns>
        public Element CloneElement(ICompositionHost host = null)
        {
            return MergeScript.CloneElement(this, host);
        }
    }
}
