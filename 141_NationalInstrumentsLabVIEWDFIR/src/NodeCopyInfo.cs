using System.Collections.Generic;
using NationalInstruments.Common;

namespace NationalInstruments.LabVIEW.DFIR
{
  /// <summary>
  /// Record of mappings to be applied in a copy operation
  /// </summary>
  public class NodeCopyInfo
  {
    /// <summary>
    /// Nodes, terminals and data items have separate maps, one per kind of object copied.
    /// </summary>
    private Dictionary<Terminal, Terminal> TerminalMap { get; set; }
    private Dictionary<Node, Node> NodeMap { get; set; }
    private Dictionary<DataItem, DataItem> DataItemMap { get; set; }


    /// <summary>
    /// Default constructor for `NodeCopyInfo`
    /// </summary>
    public NodeCopyInfo()
    {
      this.TerminalMap = new Dictionary<Terminal, Terminal>();
      this.NodeMap = new Dictionary<Node, Node>();
      this.DataItemMap = new Dictionary<DataItem, DataItem>();
    }


    /// <summary>
    /// Records the mapping from an old node to a new one.
    /// </summary>
    /// <param name="oldNode">Old node</param>
    /// <param name="newNode">New node</param>
    public void AddOldToNewMapping(Node oldNode, Node newNode)
    {
      Verifier.VerifyArgumentIsNotNull(oldNode, "oldNode");
      Verifier.VerifyArgumentIsNotNull(newNode, "newNode");
      // Dictionary.Add throws if the old node is already mapped, so each original can be mapped
      // only once per copy operation.
      this.NodeMap.Add(oldNode, newNode);
    }

    /// <summary>
    /// Records the mapping from an old terminal to a new one.
    /// </summary>
    /// <param name="oldTerminal">Old terminal</param>
    /// <param name="newTerminal">New terminal</param>
    public void AddOldToNewMapping(Terminal oldTerminal, Terminal newTerminal)
    {
      Verifier.VerifyArgumentIsNotNull(oldTerminal, "oldTerminal");
      Verifier.VerifyArgumentIsNotNull(newTerminal, "newTerminal");
      // A second mapping for the same old terminal throws instead of replacing the first.
      this.TerminalMap.Add(oldTerminal, newTerminal);
    }

    /// <summary>
    /// Records the mapping from an old data item to a new one.
    /// </summary>
    /// <param name="oldDataItem">Old data item</param>
    /// <param name="newDataItem">New data item</param>
    public void AddOldToNewMapping(DataItem oldDataItem, DataItem newDataItem)
    {
      Verifier.VerifyArgumentIsNotNull(oldDataItem, "oldDataItem");
      Verifier.VerifyArgumentIsNotNull(newDataItem, "newDataItem");
      // A second mapping for the same old data item throws instead of replacing the first.
      this.DataItemMap.Add(oldDataItem, newDataItem);
    }

    /// <summary>
    /// Gets whether an old node has an associated new node mapping
    /// </summary>
    /// <param name="oldNode">Old node</param>
    /// <returns>Whether the node has a mapping</returns>
    public bool IsMapped(Node oldNode)
    {
      Verifier.VerifyArgumentIsNotNull(oldNode, "oldNode");
      return this.NodeMap.ContainsKey(oldNode);
    }

    /// <summary>
    /// Gets whether an old terminal has an associated new node mapping
    /// </summary>
    /// <param name="oldTerminal">Old terminal</param>
    /// <returns>Whether the old terminal has a mapping</returns>
    public bool IsMapped(Terminal oldTerminal)
    {
      Verifier.VerifyArgumentIsNotNull(oldTerminal, "oldTerminal");
      return this.TerminalMap.ContainsKey(oldTerminal);
    }

    /// <summary>
    /// Gets whether an old dataitem has an associated new node mapping
    /// </summary>
    /// <param name="oldDataItem">Old dataitem</param>
    /// <returns>Whether the old dataitem has a mapping</returns>
    public bool IsMapped(DataItem oldDataItem)
    {
      Verifier.VerifyArgumentIsNotNull(oldDataItem, "oldDataItem");
      return this.DataItemMap.ContainsKey(oldDataItem);
    }

    /// <summary>
    /// Gets the new node corresponding to an old node, returning null if no mapping exists.
    /// </summary>
    /// <param name="oldNode">Old node, requesting the new node mapping</param>
    /// <returns>The new node mapping. Null if no mapping has been set.</returns>
    public Node GetMappingFor(Node oldNode)
    {
      Verifier.VerifyArgumentIsNotNull(oldNode, "oldNode");
      Node newNode;
      this.NodeMap.TryGetValue(oldNode, out newNode); // Intentionally ignoring return value
      // and returning null if no mapping exists.
      return newNode;
    }

    /// <summary>
    /// Gets the new terminal corresponding to an old terminal, returning null if no mapping exists.
    /// </summary>
    /// <param name="oldTerminal">Old terminal, requesting the new terminal mapping</param>
    /// <returns>The new terminal mapping. Null if no mapping has been set.</returns>
    public Terminal GetMappingFor(Terminal oldTerminal)
    {
      Verifier.VerifyArgumentIsNotNull(oldTerminal, "oldTerminal");
      Terminal newTerminal;
      this.TerminalMap.TryGetValue(oldTerminal, out newTerminal); // Intentionally ignoring return value
      // and returning null if no mapping exists.
      return newTerminal;
    }

    /// <summary>
    /// Gets the new data item corresponding to an old data item, returning null if no mapping exists.
    /// </summary>
    /// <param name="oldDataItem">Old data item, requesting the new data item mapping</param>
    /// <returns>The new data item mapping. Null if no mapping has been set.</returns>
    public DataItem GetMappingFor(DataItem oldDataItem)
    {
      Verifier.VerifyArgumentIsNotNull(oldDataItem, "oldDataItem");
      DataItem newDataItem;
      this.DataItemMap.TryGetValue(oldDataItem, out newDataItem); // Intentionally ignoring return value
      // and returning null if no mapping exists.
      return newDataItem;
    }

    /// <summary>
    /// Gets the new node and whether or not it exists.
    /// </summary>
    /// <param name="oldNode">Old node</param>
    /// <param name="newNode">New node</param>
    /// <returns>Whether the new node exists or not</returns>
    public bool TryGetMappingFor(Node oldNode, out Node newNode)
    {
      Verifier.VerifyArgumentIsNotNull(oldNode, "oldNode");
      // Unlike GetMappingFor, this tells a missing mapping apart by the return value. newNode is
      // null when it returns false.
      return (this.NodeMap.TryGetValue(oldNode, out newNode));
    }

    /// <summary>
    /// Gets the new terminal and whether or not it exists.
    /// </summary>
    /// <param name="oldTerminal">Old terminal</param>
    /// <param name="newTerminal">New terminal</param>
    /// <returns>Whether the new terminal exists or not</returns>
    public bool TryGetMappingFor(Terminal oldTerminal, out Terminal newTerminal)
    {
      Verifier.VerifyArgumentIsNotNull(oldTerminal, "oldTerminal");
      return (this.TerminalMap.TryGetValue(oldTerminal, out newTerminal));
    }

    /// <summary>
    /// Gets the new data item and whether or not it exists.
    /// </summary>
    /// <param name="oldDataItem">Old dataitem</param>
    /// <param name="newDataItem">New dataitem</param>
    /// <returns>Whether the new dataitem exists or not</returns>
    public bool TryGetMappingFor(DataItem oldDataItem, out DataItem newDataItem)
    {
      Verifier.VerifyArgumentIsNotNull(oldDataItem, "oldDataItem");
      return (this.DataItemMap.TryGetValue(oldDataItem, out newDataItem));
    }
  }
}
