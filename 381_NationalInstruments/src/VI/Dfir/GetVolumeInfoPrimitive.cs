using System;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;

using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SemanticAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{

/// <summary>
/// Compiler node for Get Volume Info. Its terminal layout, terminal counts and resource ID all come
/// from the static tables at the bottom of the class.
/// </summary>
public sealed class GetVolumeInfoPrimitive : PluginNode
{
   /// <summary>
   /// Terminals are built from _terminalData, so Terminals[i] lines up with _terminalData[i]. The
   /// terminal properties below rely on that order.
   /// </summary>
   private GetVolumeInfoPrimitive(Diagram diagram) 
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
   {
   }
   
   /// <summary>
   /// Copy constructor, reached through CopyNodeInto.
   /// </summary>
   private GetVolumeInfoPrimitive(Diagram newParentDiagram, GetVolumeInfoPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
   {
   }
   
   /// <summary>
   /// Create a new GetVolumeInfoPrimitive in the given diagram
   /// </summary>
   public static GetVolumeInfoPrimitive Create(Diagram diagram)
   {
       return new GetVolumeInfoPrimitive(diagram);
   }
   
   /// <summary>
   /// Wires through a Get Volume Info
   /// </summary>
   public override RuntimeBehaviorFlags RuntimeBehavior
   {
       get 
       { 
           return RuntimeBehaviorFlags.HasError 
              ;
       }
   }

   // Public Resource ID
   public static readonly int StaticResourceId = 8067;


   /// <summary>
   /// Make a copy of this node inside a new parent node.
   /// </summary>
   /// <param name="newParentNode">New parent node for the copied node.</param>
   /// <param name="copyInfo">Additional node information to be used while making the copy.</param>
   /// <returns>The copy of this node.</returns>
   protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
   {
       // The cast throws InvalidCastException if the new parent is not a Diagram.
       return new GetVolumeInfoPrimitive((Diagram) newParentNode, this, copyInfo);
   }

   // Public Terminal Properties

   /// <summary>
   /// error out
   /// </summary>
   public Terminal ErrorOutTerminal
   {
       // Indexes 0 to 5 are outputs and 6 to 7 are inputs. Reordering _terminalData without
       // updating these indexes returns the wrong terminal.
       get { return Terminals[0]; } 
   }	
   /// <summary>
   /// free
   /// </summary>
   public Terminal FreeTerminal
   {
       get { return Terminals[1]; } 
   }	
   /// <summary>
   /// size
   /// </summary>
   public Terminal SizeTerminal
   {
       get { return Terminals[2]; } 
   }	
   /// <summary>
   /// path out
   /// </summary>
   public Terminal PathOutTerminal
   {
       get { return Terminals[3]; } 
   }	
   /// <summary>
   /// sector size
   /// </summary>
   public Terminal SectorSizeTerminal
   {
       get { return Terminals[4]; } 
   }	
   /// <summary>
   /// volume path
   /// </summary>
   public Terminal VolumePathTerminal
   {
       get { return Terminals[5]; } 
   }	
   /// <summary>
   /// error in
   /// </summary>
   public Terminal ErrorInTerminal
   {
       get { return Terminals[6]; } 
   }	
   /// <summary>
   /// path
   /// </summary>
   public Terminal PathTerminal
   {
       get { return Terminals[7]; } 
   }	

    #region DecomposeToLegacyPrimitives Implementation

    // Decomposition to Legacy Primitives
    // This node is a VI, it is inline-able
    public override DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
    {
        return DecomposeStrategy.InlineVI;
    }

    // Generate legacy primitive for VILib
    public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
        // The legacy primitive is built synchronously, so an already completed task is returned.
        this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
        return Core.AsyncHelpers.CompletedTask;
    }

    #endregion

    /// <summary>
    /// The ResourceId for this node
    /// </summary>
    public int ResourceId
    {
        get { return StaticResourceId; }
    }

    /// <summary>
    /// Static primitive node data
    /// </summary>
    public static TypeSpecificPrimitiveData StaticTypeSpecificData
    {
        get { return _primitiveData; }
    }

    /// <summary>
    /// Primitive node data (same data as static)
    /// </summary>
    public TypeSpecificPrimitiveData TypeSpecificData
    {
        get { return StaticTypeSpecificData; }
    }

    /// <summary>
    /// Get terminal data given a terminal index
    /// </summary>
    /// <param name="index">The integer index of the requested terminal</param>
    /// <returns>The requested terminal's TypeSpecificTerminalData</returns>
    public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
    {
        // index must fall within the eight entries of _terminalData.
        Verifier.VerifyArgumentInRange(index, _terminalData, "index");
        return _terminalData[index];
    }

    /// <summary>
    /// Get terminal data given a terminal index (same data as static)
    /// </summary>
    /// <param name="index">The integer index of the requested terminal</param>
    /// <returns>The requested terminal's TypeSpecificTerminalData</returns>
    public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
    {
        return GetStaticTypeSpecificTerminalData(index);
    }

    /// <summary>
    /// Outputs come first, then inputs, which have the fourth argument set to true. The third
    /// number on "error out" (6) and "path out" (7) equals the list position of "error in" and
    /// "path". Keep these in step if entries move.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData =
    new List<TypeSpecificTerminalData>()
    {
       new TypeSpecificTerminalData("error out", 0, 6, false, true, false, false, false, false, false, PFTypes.Error),
       new TypeSpecificTerminalData("free", 1, 0, false, true, false, false, false, false, false, PFTypes.Int64),
       new TypeSpecificTerminalData("size", 2, 0, false, true, false, false, false, false, false, PFTypes.Int64),
       new TypeSpecificTerminalData("path out", 3, 7, false, true, false, false, false, false, false, PFTypes.Path),
       new TypeSpecificTerminalData("sector size", 4, 0, false, true, false, false, false, false, false, PFTypes.UInt32),
       new TypeSpecificTerminalData("volume path", 5, 0, false, true, false, false, false, false, false, PFTypes.Path),
       new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
       new TypeSpecificTerminalData("path", 11, 0, true, false, true, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// This must stay below _terminalData because static initializers run in text order, and
    /// declared earlier it would receive null. 8067 repeats StaticResourceId. 8, 2 and 6 match the
    /// list: 8 terminals, 2 inputs, 6 outputs.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData =
       new TypeSpecificPrimitiveData(
          PrimitiveProc.DynamicDispatch,
          162,
          "Get Volume Info",
          8067,
          8,
          2,
          6,
          4815, 
          15, 
          0,
          false,
          _terminalData,
          false,
          true,
          false
       );
}

}
