using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation to rename terminals on the following functions: |Abort VI, Run VI, Get Control Value, Set Control Value, Open VI Reference|.
  /// </summary>
  internal class ExecutionControlNodesTerminalIdentifierRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Terminal rename mutation data for various refnum-related, shared-clonable dynamic reentrancy nodes.
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.AbortVINodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("refnum in", "reference in"),
          new TerminalRenameMutationInfo("refnum out", "reference out")
        }
      },
      {
        XName.Get(XmlConstants.RunVINodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("refnum in", "reference in"),
          new TerminalRenameMutationInfo("refnum out", "reference out"),
          new TerminalRenameMutationInfo("auto dispose ref", "auto dispose"),
        }
      },
      {
        XName.Get(XmlConstants.GetControlValueNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("refnum in", "reference in"),
          new TerminalRenameMutationInfo("refnum out", "reference out"),
        }
      },
      {
        XName.Get(XmlConstants.SetControlValueNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("refnum in", "reference in"),
          new TerminalRenameMutationInfo("refnum out", "reference out"),
        }
      },
      {
        XName.Get("OpenVIReference", XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("type specifier VI Refnum (for type only\\)", "type specifier VI reference"),
          new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="ExecutionControlNodesTerminalIdentifierRenameMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public ExecutionControlNodesTerminalIdentifierRenameMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
