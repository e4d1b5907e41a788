/*
 * Shows a call-parent-method node as a method-call view model with one extra layer. RenderData
 * yields every layer from MethodCallViewModel first, then appends the foreground image data when
 * ForegroundImageData is not null. ForegroundUri points that image at the CallParentMethod
 * resource.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  public class CallParentMethodViewModel : MethodCallViewModel
  {
    public CallParentMethodViewModel(CallParentMethod element)
      : base((MethodCall) element)
    {
    }

    /// <summary>
    /// Direct cast, so this throws instead of returning null if Element is of another type.
    /// </summary>
    public CallParentMethod Model
    {
      get
      {
        return (CallParentMethod) this.Element;
      }
    }

    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        foreach (RenderData renderData in base.RenderData)
          yield return renderData;
        NineGridData foregroundImageData = this.ForegroundImageData;
        if (foregroundImageData != null)
          yield return (RenderData) foregroundImageData;
      }
    }

    protected override ResourceUri ForegroundUri
    {
      get
      {
        return new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/CallParentMethod");
      }
    }
  }
}
