using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for renaming Match Regular Expression node terminals: |ignoreCase|.
  /// </summary>
  internal class MatchRegularExpressionNodeTerminalRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Rename info
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.MatchRegularExpressionNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("ignoreCase?", "ignoreCase"),
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="MatchRegularExpressionNodeTerminalRenameMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public MatchRegularExpressionNodeTerminalRenameMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
