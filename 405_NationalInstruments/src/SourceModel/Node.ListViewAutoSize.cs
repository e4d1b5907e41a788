// Written new (declared in no part): whether a node shown as a list view takes the width its items need. 351's class
// member creator sets it on the property node of a new accessor VI; no view in the tree sizes a node by it yet.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node
    {
        /// <summary>Gets or sets whether the node, shown as a list view, takes the width its items need.</summary>
        public bool ListViewAutoSize { get; set; }
    }
}
