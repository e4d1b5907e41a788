/*
 * Shows a call-chain node as a plain NodeViewModel whose only change is its foreground image,
 * resolved against the MocCommonResource type.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  public class CallChainViewModel : NodeViewModel
  {
    public CallChainViewModel(CallChain element)
      : base((Node) element)
    {
    }

    protected override ResourceUri ForegroundUri
    {
      get
      {
        return new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/CallChain");
      }
    }
  }
}
