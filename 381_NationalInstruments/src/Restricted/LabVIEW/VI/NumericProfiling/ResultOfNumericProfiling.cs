using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
  /// <summary>
  /// A type represents result of numeric profiling.
  /// </summary>
  public class ResultOfNumericProfiling : SelectionForNumericProfiling
  {
    /// <summary>
    /// This property represents nodes that need profile.
    /// </summary>
    public ICollection<Node> ProfileNodes { get; private set; }

    /// <summary>
    /// This is constructor of <t cref="ResultOfNumericProfiling"/>.
    /// </summary>
    public ResultOfNumericProfiling() : this(new Node[0], new Terminal[0], new Collection<Node>())
    {
    }

    /// <summary>
    /// This is constructor of <t cref="ResultOfNumericProfiling"/>.
    /// </summary>
    /// <param name="selection">Selection for numeric profiling.</param>
    /// <param name="profileNodes">Nodes that need profile.</param>
    public ResultOfNumericProfiling(SelectionForNumericProfiling selection, ICollection<Node> profileNodes) 
      : this(selection.Nodes, selection.OutputTerminals, profileNodes)
    {
    }

    /// <summary>
    /// This is constructor of <t cref="ResultOfNumericProfiling"/>.
    /// </summary>
    /// <param name="nodes">Selected nodes.</param>
    /// <param name="outputTerminals">Output terminals of select nodes.</param>
    /// <param name="profileNodes">Nodes that need profile.</param>
    public ResultOfNumericProfiling(ICollection<Node> nodes, ICollection<Terminal> outputTerminals, ICollection<Node> profileNodes)
      : base (nodes, outputTerminals)
    {
      // The collection is stored as passed, not copied, so later changes by the caller show
      // through here. A null argument is kept as null. The parameterless constructor passes a
      // fresh empty Collection, so only that path gives a result whose ProfileNodes can be added
      // to.
      ProfileNodes = profileNodes;
    }
  }
}
