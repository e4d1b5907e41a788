using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for swapping the Match Regular Expression node terminals: |multiline?| and |ignoreCase?|.
  /// </summary>
  internal class MatchRegularExpressionNodeTerminalSwapMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Rename/swap info
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.MatchRegularExpressionNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("ignoreCase", "tempTerminalMatchReularExpression"),
          new TerminalRenameMutationInfo("multiline?", "ignoreCase"),
          new TerminalRenameMutationInfo("tempTerminalMatchReularExpression", "multiline?"),
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="MatchRegularExpressionNodeTerminalSwapMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public MatchRegularExpressionNodeTerminalSwapMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
