/*
 * Base diagram node for Xilinx IP blocks, allocating the requested input and output terminal
 * counts and staying visible in all layers. Visitors that implement the DSPD extension interface
 * get a dedicated callback, while all others fall back to default handling. Derived nodes can
 * override the async actor-diagram factory, which returns null here, and they can use the
 * protected helpers to build VHDL names and choose FPGA type rules.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Fpga.Compiler.Emitter;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class XilinxIPNode : NodeExtension, IAnalysisOverrides
  {
    protected XilinxIPNode(Diagram diagram, uint numberOfInputs, uint numberOfOutputs)
      : base(diagram)
    {
      AddSupportForLayer(DefinedLayers.All);
      AllocateAllTerminals(numberOfInputs, numberOfOutputs);
    }

    protected XilinxIPNode(Diagram newParentDiagram, XilinxIPNode nodeToCopy, NodeCopyInfo copyInfo) :
        base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new XilinxIPNode((Diagram) newParentNode, this, copyInfo);
    }

    public override void AcceptVisitor(INodeVisitor visitor)
    {
      var dspdVisitor = visitor as INodeVisitorDSPDExtensions;
      if (dspdVisitor != null)
      {
        dspdVisitor.VisitXilinxIpNode(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    public virtual Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo)
    {
      return null;
    }

    protected string BuildVHDLComponentName(string coreTypeId)
    {
      // For coreTypeId "fft", a root whose last source-name part is "Top" and UniqueId 7, the text
      // is "fft_Top_7" before MakeValidVhdlName adjusts it. The invariant culture keeps the number
      // formatting the same on every machine.
      return Utilities.MakeValidVhdlName(String.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", coreTypeId,
          DfirRoot.Name.SourceName.Last, UniqueId));
    }

    /// <summary>
    /// Returns true for every implementation mode.
    /// </summary>
    public virtual bool IsNotClumpable(ImplementationMode implementationMode)
    {
      // the purpose of actors is to be clumped, so I'd guess I'm a clumpable
      return true;
    }

    protected static bool UseFpgaTypeRules(ISemanticAnalysisTargetInfo targetInfo)
    {
      return targetInfo.IsFpgaCompiler();
    }
  }
}
