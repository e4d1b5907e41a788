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
/// Compiler node for Move File or Folder. Its terminal layout, terminal counts and resource ID are
/// all fixed by the static tables at the bottom of the class.
/// </summary>
public sealed class MoveFileOrFolderPrimitive : PluginNode
{
   /// <summary>
   /// Terminals are created from _terminalData, so each terminal property below depends on its
   /// position in that list.
   /// </summary>
   private MoveFileOrFolderPrimitive(Diagram diagram) 
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
   {
   }
   
   /// <summary>
   /// Copy constructor, reached through CopyNodeInto.
   /// </summary>
   private MoveFileOrFolderPrimitive(Diagram newParentDiagram, MoveFileOrFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
   {
   }
   
   /// <summary>
   /// Create a new MoveFileOrFolderPrimitive in the given diagram
   /// </summary>
   public static MoveFileOrFolderPrimitive Create(Diagram diagram)
   {
       return new MoveFileOrFolderPrimitive(diagram);
   }
   
   /// <summary>
   /// Wires through a Move File or Folder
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
   public static readonly int StaticResourceId = 8068;


   /// <summary>
   /// Make a copy of this node inside a new parent node.
   /// </summary>
   /// <param name="newParentNode">New parent node for the copied node.</param>
   /// <param name="copyInfo">Additional node information to be used while making the copy.</param>
   /// <returns>The copy of this node.</returns>
   protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
   {
       // The cast throws InvalidCastException if the new parent is not a Diagram.
       return new MoveFileOrFolderPrimitive((Diagram) newParentNode, this, copyInfo);
   }

   // Public Terminal Properties

   /// <summary>
   /// error out
   /// </summary>
   public Terminal ErrorOutTerminal
   {
       // Indexes 0 to 2 are outputs and 3 to 7 are inputs. Inserting or reordering entries in
       // _terminalData shifts every index after the change.
       get { return Terminals[0]; } 
   }	
   /// <summary>
   /// cancelled
   /// </summary>
   public Terminal CancelledTerminal
   {
       get { return Terminals[1]; } 
   }	
   /// <summary>
   /// new path
   /// </summary>
   public Terminal NewPathTerminal
   {
       get { return Terminals[2]; } 
   }	
   /// <summary>
   /// prompt (Choose or enter target path for move)
   /// </summary>
   public Terminal PromptTerminal
   {
       get { return Terminals[3]; } 
   }	
   /// <summary>
   /// error in
   /// </summary>
   public Terminal ErrorInTerminal
   {
       get { return Terminals[4]; } 
   }	
   /// <summary>
   /// overwrite (F)
   /// </summary>
   public Terminal OverwriteTerminal
   {
       get { return Terminals[5]; } 
   }	
   /// <summary>
   /// target path (use dialog)
   /// </summary>
   public Terminal TargetPathTerminal
   {
       get { return Terminals[6]; } 
   }	
   /// <summary>
   /// source path
   /// </summary>
   public Terminal SourcePathTerminal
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
    /// Outputs are listed before inputs, and inputs have the fourth argument set to true. The third
    /// number on "error out" (4) and "new path" (6) equals the list position of "error in" and
    /// "target path (use dialog)". Moving entries requires updating those numbers.
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData =
    new List<TypeSpecificTerminalData>()
    {
       new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
       new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
       new TypeSpecificTerminalData("new path", 3, 6, false, true, false, false, false, false, false, PFTypes.Path),
       new TypeSpecificTerminalData("prompt (Choose or enter target path for move)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
       new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
       new TypeSpecificTerminalData("overwrite (F)", 9, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
       new TypeSpecificTerminalData("target path (use dialog)", 10, 0, true, true, false, false, false, true, false, PFTypes.Path),
       new TypeSpecificTerminalData("source path", 11, 0, true, false, true, false, false, false, false, PFTypes.Path)
    };

    /// <summary>
    /// This must stay below _terminalData because static initializers run in text order, and
    /// declared earlier it would receive null. 8068 repeats StaticResourceId. 8, 5 and 3 match the
    /// list: 8 terminals, 5 inputs (prompt, error in, overwrite, target path, source path), 3
    /// outputs.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData =
       new TypeSpecificPrimitiveData(
          PrimitiveProc.DynamicDispatch,
          147,
          "Move File or Folder",
          8068,
          8,
          5,
          3,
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
