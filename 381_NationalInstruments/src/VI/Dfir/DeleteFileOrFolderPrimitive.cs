using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// The DeleteFileOrFolderPrimitive class represents the Delete File or Folder primitive in DFIR.
   /// </summary>
   public sealed class DeleteFileOrFolderPrimitive : PluginNode
   {
      /// <summary>
      /// The terminals are built from _terminalData, so every new node has its eight rows in list
      /// order. This constructor is private, so new nodes come only from Create.
      /// </summary>
      private DeleteFileOrFolderPrimitive(Diagram diagram) :
         base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      /// <summary>
      /// Used only by CopyNodeInto. _terminalData is not passed here, so the copy's terminals come
      /// from nodeToCopy through the base class rather than being rebuilt from the list.
      /// </summary>
      private DeleteFileOrFolderPrimitive(Diagram newParentDiagram, DeleteFileOrFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Constructing operator
      /// </summary>
      /// <param name="diagram">The diagram which will hold this node</param>
      /// <returns>a new DeleteFileOrFolderPrimitive instance</returns>
      public static DeleteFileOrFolderPrimitive Create(Diagram diagram)
      {
         return new DeleteFileOrFolderPrimitive(diagram);
      }

       /// <summary>
       /// RuntimeBehavior
       /// </summary>
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            // The same pair of flags is returned for every instance, whatever is wired. The other
            // file primitives in this set return the same pair.
            return (RuntimeBehaviorFlags.ClumpingBarrier | RuntimeBehaviorFlags.HasSynchronousSideEffects);
         }
         
      }

       /// <summary>
       /// CopyNodeInto
       /// </summary>
       /// <param name="newParentNode">newParentNode</param>
       /// <param name="copyInfo">copyInfo</param>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // newParentNode must be a Diagram; any other node type fails this cast with an
         // InvalidCastException.
         return new DeleteFileOrFolderPrimitive((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// The error out terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal ErrorOutTerminal
      {
         get
         {
            // Each terminal property's index is the position of its row in _terminalData. Here 0
            // to 2 are the outputs and 3 to 7 are the inputs, so reordering the list changes which
            // terminal each property returns.
            return this.Terminals[0];
         }
      }
      /// <summary>
      /// The cancelled terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal CancelledTerminal
      {
         get
         {
            return this.Terminals[1];
         }
      }
      /// <summary>
      /// The deleted path terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal DeletedPathTerminal
      {
         get
         {
            return this.Terminals[2];
         }
      }
      /// <summary>
      /// The prompt (Delete) terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal PromptTerminal
      {
         get
         {
            return this.Terminals[3];
         }
      }
      /// <summary>
      /// The error in terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal ErrorInTerminal
      {
         get
         {
            return this.Terminals[4];
         }
      }
      /// <summary>
      /// The confirm (F) terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal ConfirmTerminal
      {
         get
         {
            return this.Terminals[5];
         }
      }
      /// <summary>
      /// The entire hierarchy (F) terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal EntireHierarchyTerminal
      {
         get
         {
            return this.Terminals[6];
         }
      }
      /// <summary>
      /// The path (use dialog) terminal on the Delete File or Folder primitive.
      /// </summary>
      public Terminal PathTerminal
      {
         get
         {
            return this.Terminals[7];
         }
      }

       /// <summary>
       /// DecomposeWhen
       /// </summary>
       /// <param name="targetInfo">targetInfo</param>
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         // This is returned for every target, so this node is always lowered before topology
         // analysis.
         return DecomposeStrategy.BeforeTopologyAnalysis;
      }

       /// <summary>
       /// DecomposeAsync
       /// </summary>
       /// <param name="diagram">diagram</param>
       /// <param name="terminalAssociator">terminalAssociator</param>
       /// <param name="targetInfo">targetInfo</param>
       /// <param name="cancellationToken">cancellationToken</param>
      public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
      {
          // Replaces this node with the legacy primitive described by the same static data and
          // resource ID. The work is synchronous, so a completed task is returned.
          this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
          return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// The unique resource identifier for the Delete File or Folder primitive.
      /// </summary>
      public static readonly int StaticResourceId = 8056;
      /// <summary>
      /// The unique resource identifier for the Delete File or Folder primitive.
      /// </summary>
      public int ResourceId
      {
         get
         {
             return StaticResourceId;
         }
      }

      /// <summary>
      /// Static initializers run in textual order, so this list must stay above _primitiveData,
      /// which reads it. If it were moved below, _primitiveData would capture null. In output rows,
      /// a nonzero third value equals the list position of an input row: error out has 4 (error in)
      /// and deleted path has 7 (path).
      /// </summary>
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
                                                                                       {
                                                                                          new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("cancelled", 1, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
                                                                                          new TypeSpecificTerminalData("deleted path", 3, 7, false, true, false, false, false, false, false, PFTypes.Path),
                                                                                          new TypeSpecificTerminalData("prompt (Delete)", 7, 0, true, true, false, false, false, false, false, PFTypes.String),
                                                                                          new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("confirm (F)", 9, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
                                                                                          new TypeSpecificTerminalData("entire hierarchy (F)", 10, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
                                                                                          new TypeSpecificTerminalData("path (use dialog)", 11, 0, true, true, false, false, false, true, false, PFTypes.Path),
                                                                                       };

      /// <summary>
      /// The values 8, 5 and 3 equal the total rows in _terminalData, the rows whose first flag is
      /// true, and the remaining rows. Recheck them when a row is added or removed.
      /// </summary>
      private static readonly TypeSpecificPrimitiveData _primitiveData =
                 new TypeSpecificPrimitiveData(PrimitiveProc.TestStatementStart,
                                               152,
                                               "Delete File or Folder",
                                               StaticResourceId,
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
                                               false);
      /// <summary>
      /// StaticTypeSpecificData
      /// </summary>
      public static TypeSpecificPrimitiveData StaticTypeSpecificData
      {
         get
         {
            return _primitiveData;
         }
      }
      /// <summary>
      /// TypeSpecificData
      /// </summary>
      public TypeSpecificPrimitiveData TypeSpecificData
      {
         get
         {
            return StaticTypeSpecificData;
         }
      }

      /// <summary>
      /// GetStaticTypeSpecificTerminalData
      /// </summary>
      /// <param name="index">index</param>
      public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
      {
          // Valid indexes here are 0 to 7, and the check runs before the list is indexed.
          Verifier.VerifyArgumentInRange(index, _terminalData, "index");
         return (TypeSpecificTerminalData)_terminalData[index];
      }
      /// <summary>
      /// GetTypeSpecificTerminalData
      /// </summary>
      /// <param name="index">index</param>
      public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
      {
         return GetStaticTypeSpecificTerminalData(index);
      }
   }
}
