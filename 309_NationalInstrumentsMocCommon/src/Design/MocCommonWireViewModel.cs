/*
 * Wire view model that uses MocCommonWiringHelper to find terminals with wire-breaking messages
 * and to pick the segments to remove. It passes data type changes on to the wire segment context
 * palette.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
  public class MocCommonWireViewModel : WireViewModel
  {
    protected override bool HasWireBreakingMessagesOnTerminals
    {
      get
      {
        // True if any connected terminal reports wire-breaking messages; with no connected
        // terminals, Any gives false.
        return this.ConnectedTerminals.Values.Any<WireableTerminal>((Func<WireableTerminal, bool>) (c => MocCommonWiringHelper.CheckTerminalForWireBreakingMessages(c)));
      }
    }

    public MocCommonWireViewModel(Wire element)
      : base(element)
    {
    }

    public override void RemoveBrokenSegments()
    {
      this.Wire.RemoveBrokenSegments(MocCommonWiringHelper.ConnectedTerminalsWithMessages(this.Wire));
    }

    public override void ModelPropertyChanged(
      Element modelElement,
      string propertyName,
      TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      // The base handler runs for every property, but only a DataType change is passed on to the
      // palette.
      if (!(propertyName == "DataType"))
        return;
      // Only the first provider the service query returns is updated; if none is found, nothing
      // happens.
      QueryResult<WireSegmentContextPaletteContentProvider> source = this.QueryService<WireSegmentContextPaletteContentProvider>();
      WireSegmentContextPaletteContentProvider paletteContentProvider = source.FirstOrDefault<WireSegmentContextPaletteContentProvider>();
      if (paletteContentProvider == null)
        return;
      paletteContentProvider?.UpdateDataType(this.DataType);
    }
  }
}
