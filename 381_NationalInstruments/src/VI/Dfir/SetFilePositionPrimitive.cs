using System;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SemanticAnalysis;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{

/// <summary>
/// Compiler node for Set File Position. Unlike the other file nodes, it assigns its terminal types
/// itself during type propagation.
/// </summary>
public sealed class SetFilePositionPrimitive : PluginNode
{
   /// <summary>
   /// Terminals are built from _terminalData, so Terminals[i] matches _terminalData[i]. The six
   /// terminal properties below depend on that order.
   /// </summary>
   private SetFilePositionPrimitive(Diagram diagram) 
      : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
   {
   }
   
   /// <summary>
   /// Copy constructor, reached through CopyNodeInto.
   /// </summary>
   private SetFilePositionPrimitive(Diagram newParentDiagram, SetFilePositionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
   {
   }
   
   /// <summary>
   /// Create a new SetFilePositionPrimitive in the given diagram
   /// </summary>
   public static SetFilePositionPrimitive Create(Diagram diagram)
   {
       return new SetFilePositionPrimitive(diagram);
   }
   
   /// <summary>
   /// Wires through a Set File Position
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
   public static readonly int StaticResourceId = 8073;


   /// <summary>
   /// Make a copy of this node inside a new parent node.
   /// </summary>
   /// <param name="newParentNode">New parent node for the copied node.</param>
   /// <param name="copyInfo">Additional node information to be used while making the copy.</param>
   /// <returns>The copy of this node.</returns>
   protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
   {
       // The cast throws InvalidCastException if the new parent is not a Diagram.
       return new SetFilePositionPrimitive((Diagram) newParentNode, this, copyInfo);
   }

   // Public Terminal Properties

   /// <summary>
   /// error out
   /// </summary>
   public Terminal ErrorOutTerminal
   {
       // Indexes 0 to 1 are outputs and 2 to 5 are inputs. Reordering _terminalData without
       // updating these indexes returns the wrong terminal.
       get { return Terminals[0]; } 
   }	
   /// <summary>
   /// refnum out
   /// </summary>
   public Terminal RefnumOutTerminal
   {
       get { return Terminals[1]; } 
   }	
   /// <summary>
   /// error in
   /// </summary>
   public Terminal ErrorInTerminal
   {
       get { return Terminals[2]; } 
   }	
   /// <summary>
   /// from (0:start)
   /// </summary>
   public Terminal FromTerminal
   {
       get { return Terminals[3]; } 
   }	
   /// <summary>
   /// offset (in bytes) (0)
   /// </summary>
   public Terminal OffsetTerminal
   {
       get { return Terminals[4]; } 
   }	
   /// <summary>
   /// refnum
   /// </summary>
   public Terminal RefnumTerminal
   {
       get { return Terminals[5]; } 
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
        // index must fall within the six entries of _terminalData.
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

    #region DoTypePropagation Implementation

    /// <summary>
    /// Performs type propagation for this node.
    /// </summary>
    /// <param name="node">Node to be type propagated.</param>
    /// <param name="typePropagationAccessor">Type propagation accessor for this node.</param>
    /// <param name="cancellationToken">Token that can be used to cancel the asynchronous compile operation.</param>
    /// <returns>Task that returns when this node's type propagation is complete.</returns>
    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Input types are pulled first, and the assignments below then set all six terminals
        // unconditionally. Whatever was pulled, each terminal ends with the type given here.
        SemanticAnalysisTools.PullInputTypes(node);
        this.TestTerminalUsage();

        // Type the fixed terminals
        RefnumTerminal.DataType = VITypes.ByteStreamFileRefnum;
        OffsetTerminal.DataType = PFTypes.Int64;
        // "from" is listed as Void in _terminalData and receives its enum type only here.
        FromTerminal.DataType = VITypes.FilePositionOffsetFromEnum;
        // Refnum out gets the same type as the refnum input, so the refnum leaves the node with
        // its type unchanged.
        RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
        ErrorInTerminal.DataType = PFTypes.Error;
        ErrorOutTerminal.DataType = PFTypes.Error;
        return Core.AsyncHelpers.CompletedTask;
    }

    #endregion

    /// <summary>
    /// "refnum out", "from" and "refnum" are listed as Void, and their real types come only from
    /// DoTypePropagationAsync. The third number on "error out" (2) and "refnum out" (5) equals the
    /// list position of "error in" and "refnum".
    /// </summary>
    private static readonly List<TypeSpecificTerminalData> _terminalData =
    new List<TypeSpecificTerminalData>()
    {
       new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),
       new TypeSpecificTerminalData("refnum out", 3, 5, false, true, false, false, false, false, false, PFTypes.Void),
       new TypeSpecificTerminalData("error in", 4, 0, true, true, false, false, false, true, false, PFTypes.Error),
       new TypeSpecificTerminalData("from (0:start)", 5, 0, true, true, false, false, false, false, false, PFTypes.Void),
       new TypeSpecificTerminalData("offset (in bytes) (0)", 6, 0, true, true, false, false, false, false, false, PFTypes.Int64),
       new TypeSpecificTerminalData("refnum", 7, 0, true, false, true, false, false, false, false, PFTypes.Void)
    };

    /// <summary>
    /// This must stay below _terminalData because static initializers run in text order, and
    /// declared earlier it would receive null. 8073 repeats StaticResourceId. 6, 4 and 2 match the
    /// list: 6 terminals, 4 inputs, 2 outputs.
    /// </summary>
    private static readonly TypeSpecificPrimitiveData _primitiveData =
       new TypeSpecificPrimitiveData(
          PrimitiveProc.DynamicDispatch,
          164,
          "Set File Position",
          8073,
          6,
          4,
          2,
          4812, 
          12, 
          0,
          false,
          _terminalData,
          false,
          true,
          false
       );
}

}
