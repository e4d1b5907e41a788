using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.VI.SourceModel.Mutation
{
  /// <summary>
  /// Mutation to rename terminals on the following functions: |Flatten To Exclusive Byte Array, Flatten To Byte Array,
  /// Unflatten From Exclusive Byte Array, Unflatten From Byte Array|.
  /// </summary>
  internal class FlattenToAndUnflattenFromByteArrayNodesTerminalRenameMutation : NationalInstruments.SourceModel.Mutation.TerminalIdentifierRenameMutation
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FlattenToAndUnflattenFromByteArrayNodesTerminalRenameMutation"/> class.
    /// </summary>
    /// <param name="version">Version in which this mutation was introduced.</param>
    /// <param name="dateAdded">Date this mutation was added.</param>
    public FlattenToAndUnflattenFromByteArrayNodesTerminalRenameMutation(Version version, System.DateTime dateAdded)
      : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ForwardOnly)
    {
    }

    /// <summary>
    /// Terminal rename mutation data for unflatten from and flatten to byte array (or exclusive byte array) functions.
    /// </summary>
    private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
    {
      {
        XName.Get(XmlConstants.FlattenToByteArrayNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          // Note: Complexity in renaming 'exclusive' semantically by "deexclusifying" the former string list terminals (now byte arrays)
          //       for these two nodes is that they used to display human-readable strings (without enclosing quotes) in the Control Palette,
          //       whereas byte arrays are displayed as comma-separated unsigned byte values.  A more visually appropriate rename of the
          //       terminals could be 'Flatten to Byte Array (as Text)'; however, potential side-effects would include important documentation
          //       cross-linking, recently saved VI previews and potential third-party build-scripts breaking (and the time desired to
          //       resolve those potential issues).  Could consider a phased approach in the future.
          new TerminalRenameMutationInfo("data string", "data bytes"),
          new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
          new TerminalRenameMutationInfo("byte order (0:big-endian, network order\\)", "byte order"),
          new TerminalRenameMutationInfo("prepend array or string size? (T\\)", "prepend array or string size"),
        }
      },
      {
        XName.Get(XmlConstants.UnflattenFromByteArrayNodeElementName, XmlConstants.LabViewNamespaceV2009),
        new[]
        {
          // Note: Complexity in renaming 'exclusive' semantically by "deexclusifying" the former string list terminals (now byte arrays)
          //       for these two nodes is that they used to display human-readable strings (without enclosing quotes) in the Control Palette,
          //       whereas byte arrays are displayed as comma-separated unsigned byte values.  A more visually appropriate rename of the
          //       terminals could be 'Flatten to Byte Array (as Text)'; however, potential side-effects would include important documentation
          //       cross-linking, recently saved VI previews and potential third-party build-scripts breaking (and the time desired to
          //       resolve those potential issues).  Could consider a phased approach in the future.
          new TerminalRenameMutationInfo("binary string", "data bytes"),
          new TerminalRenameMutationInfo("error in (no error\\)", "error in"),
          new TerminalRenameMutationInfo("byte order (0:big-endian, network order\\)", "byte order"),
          new TerminalRenameMutationInfo("data includes array or string size? (T\\)", "data includes array or string size"),
          new TerminalRenameMutationInfo("rest of the binary string", "remainder of the data bytes"),
        }
      },
    };
  }
}
