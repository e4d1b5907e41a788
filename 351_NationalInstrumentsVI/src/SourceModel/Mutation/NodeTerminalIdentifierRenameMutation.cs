using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation for renaming Spreadsheet String To Array node terminals (particularly: |delimiter (tab)| and |array type (2D Dbl)|).
  /// Also for renaming Array To Spreadsheet String node terminals (particularly: |delimiter (tab)|).
  /// </summary>
  internal class NodeTerminalIdentifierRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Terminal rename mutation data.
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.SpreadsheetStringToArrayNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("delimiter (Tab\\)", "delimiter"),
          new TerminalRenameMutationInfo("array type (2D Dbl\\)", "array type"),
        }
      },
      {
        XName.Get(XmlConstants.ArrayToSpreadsheetStringNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          new TerminalRenameMutationInfo("delimiter (Tab\\)", "delimiter"),
        }
      },
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="NodeTerminalIdentifierRenameMutation"/> class.
    /// </summary>
    public NodeTerminalIdentifierRenameMutation()
      : base(_mutationInfo, DynamicProperties.VersionExtensions.Parse("4.0.0d13"), System.DateTime.Parse("2015/10/08", CultureInfo.InvariantCulture), DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }
  }
}
