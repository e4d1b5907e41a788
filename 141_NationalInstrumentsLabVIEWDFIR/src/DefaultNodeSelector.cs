using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Used to implement the default selector that returns the last element of the given list to 
    /// be the selected one. This allows the node selection to default to the original operation
    /// that was being performed (such as create).
    /// </summary>
    public class DefaultNodeSelector : INodeSelector
    {
        /// <summary>
        /// Selects the last element of the given list.
        /// </summary>
        /// <param name="nodeList">A non-null ordered list of node choices.</param>
        /// <returns>The index of the last element of the given list.</returns>
        public int Select(IList<Node> nodeList)
        {
            // Returns -1 for an empty list. Callers must treat that as no selection.
            return nodeList.Count - 1;
        }
    }
}
