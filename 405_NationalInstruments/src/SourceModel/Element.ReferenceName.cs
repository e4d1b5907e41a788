// Written new: the name by which an element's owner and its tools refer to it (309's breakpoint conditions override it
// with their element name; 258 picks a node's terminals by it); no element declares one by default.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>Gets the name by which the element is referred to among its owner's components: none by default.</summary>
        public virtual string ReferenceName => null;
    }
}
