using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for renaming Close File node terminals (particularly: |error in (no error)|).
  /// </summary>
  internal class FileNodesTerminalIdentifierRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Terminal rename mutation data.
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.CloseFileNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="FileNodesTerminalIdentifierRenameMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public FileNodesTerminalIdentifierRenameMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
