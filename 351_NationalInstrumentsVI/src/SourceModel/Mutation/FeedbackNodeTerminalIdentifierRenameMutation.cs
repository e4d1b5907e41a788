using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for renaming Feedback Node terminals (particularly: |input|, |output|, |initial value| and |enable?|).
  /// </summary>
  internal class FeedbackNodeTerminalIdentifierRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Rename info
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.FeedbackNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("Input", "input"),
          new TerminalRenameMutationInfo("Output", "output"),
          new TerminalRenameMutationInfo("Initializer", "initial value"),
          new TerminalRenameMutationInfo("Enable?", "enable?")
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="FeedbackNodeTerminalIdentifierRenameMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public FeedbackNodeTerminalIdentifierRenameMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
