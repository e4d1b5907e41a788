using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// The GetFilePositionPrimitive class represents the Get File Position primitive in DFIR.
   /// </summary>
   public sealed class GetFilePositionPrimitive : PluginNode
   {
      /// <summary>
      /// The terminals are built from _terminalData, so every new node has its five rows in list
      /// order. This constructor is private, so new nodes come only from Create.
      /// </summary>
      private GetFilePositionPrimitive(Diagram diagram) :
         base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      /// <summary>
      /// Used only by CopyNodeInto; the terminal layout comes from nodeToCopy through the base
      /// class, not from _terminalData.
      /// </summary>
      private GetFilePositionPrimitive(Diagram newParentDiagram, GetFilePositionPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Constructing operator
      /// </summary>
      /// <param name="diagram">The diagram which will hold this node</param>
      /// <returns>a new GetFilePositionPrimitive instance</returns>
      public static GetFilePositionPrimitive Create(Diagram diagram)
      {
         return new GetFilePositionPrimitive(diagram);
      }

       /// <summary>
       /// RuntimeBehavior
       /// </summary>
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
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
         return new GetFilePositionPrimitive((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// The error out terminal on the Get File Position primitive.
      /// </summary>
      public Terminal ErrorOutTerminal
      {
         get
         {
            // Each index is the position of the row in _terminalData: 0 to 2 are outputs and 3 to
            // 4 are inputs. Reordering the list shifts every property.
            return this.Terminals[0];
         }
      }
      /// <summary>
      /// The offset (in bytes) terminal on the Get File Position primitive.
      /// </summary>
      public Terminal OffsetTerminal
      {
         get
         {
            return this.Terminals[1];
         }
      }
      /// <summary>
      /// The refnum out terminal on the Get File Position primitive.
      /// </summary>
      public Terminal RefnumOutTerminal
      {
         get
         {
            return this.Terminals[2];
         }
      }
      /// <summary>
      /// The error in terminal on the Get File Position primitive.
      /// </summary>
      public Terminal ErrorInTerminal
      {
         get
         {
            return this.Terminals[3];
         }
      }
      /// <summary>
      /// The refnum terminal on the Get File Position primitive.
      /// </summary>
      public Terminal RefnumTerminal
      {
         get
         {
            return this.Terminals[4];
         }
      }

       /// <summary>
       /// DecomposeWhen
       /// </summary>
       /// <param name="targetInfo">targetInfo</param>
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         // This is returned for every target, so lowering always happens before topology analysis.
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
          // The work is synchronous, so a completed task is returned. The resource ID passed here
          // is the same one stored in _primitiveData.
          this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
          return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// The unique resource identifier for the Get File Position primitive.
      /// </summary>
      public static readonly int StaticResourceId = 8062;
      /// <summary>
      /// The unique resource identifier for the Get File Position primitive.
      /// </summary>
      public int ResourceId
      {
         get
         {
             return StaticResourceId;
         }
      }

      /// <summary>
      /// This list must stay above _primitiveData, because static initializers run in textual
      /// order. In output rows, error out has 3 (the position of error in) and refnum out has 4
      /// (the position of refnum).
      /// </summary>
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
                                                                                       {
                                                                                          new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("offset (in bytes)", 2, 0, false, true, false, false, false, false, false, PFTypes.Int64),
                                                                                          new TypeSpecificTerminalData("refnum out", 3, 4, false, true, false, false, false, false, false, PFTypes.Void),
                                                                                          new TypeSpecificTerminalData("error in", 4, 0, true, true, false, false, false, true, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("refnum", 7, 0, true, false, true, false, false, false, false, PFTypes.Void),
                                                                                       };

      /// <summary>
      /// The values 5, 2 and 3 equal the total rows, the rows whose first flag is true, and the
      /// remaining rows.
      /// </summary>
      private static readonly TypeSpecificPrimitiveData _primitiveData =
                 new TypeSpecificPrimitiveData(PrimitiveProc.TestStatementStart,
                                               157,
                                               "Get File Position",
                                               StaticResourceId,
                                               5,
                                               2,
                                               3,
                                               4812,
                                               12,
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
          // Valid indexes here are 0 to 4, and the check runs before the list is indexed.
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
       /// <summary>
       /// DoTypePropagationAsync
       /// </summary>
       /// <param name="node">node</param>
       /// <param name="typePropagationAccessor">typePropagationAccessor</param>
       /// <param name="cancellationToken">cancellationToken</param>
       public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
       {
           // Input types are pulled first, so the fixed assignments below overwrite whatever was
           // pulled. The resulting types do not depend on what is wired.
           node.PullInputTypes();
           this.TestTerminalUsage();
           // Both refnum rows are listed as Void in _terminalData; after this step they carry the
           // byte stream file refnum type instead.
           RefnumTerminal.DataType = VITypes.ByteStreamFileRefnum;
           OffsetTerminal.DataType = PFTypes.Int64;
           RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
           ErrorInTerminal.DataType = PFTypes.Error;
           ErrorOutTerminal.DataType = PFTypes.Error;
           return AsyncHelpers.CompletedTask;
       }
   }
}
