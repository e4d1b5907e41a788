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
   /// The GetFileSizePrimitive class represents the Get File Size primitive in DFIR.
   /// </summary>
   public sealed class GetFileSizePrimitive : PluginNode
   {
      /// <summary>
      /// The terminals are built from _terminalData, so every new node has its five rows in list
      /// order. This constructor is private, so new nodes come only from Create.
      /// </summary>
      private GetFileSizePrimitive(Diagram diagram) :
         base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      /// <summary>
      /// Used only by CopyNodeInto; the terminal layout comes from nodeToCopy through the base
      /// class, not from _terminalData.
      /// </summary>
      private GetFileSizePrimitive(Diagram newParentDiagram, GetFileSizePrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Constructing operator
      /// </summary>
      /// <param name="diagram">The diagram which will hold this node</param>
      /// <returns>a new GetFileSizePrimitive instance</returns>
      public static GetFileSizePrimitive Create(Diagram diagram)
      {
         return new GetFileSizePrimitive(diagram);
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
         return new GetFileSizePrimitive((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// The error out terminal on the Get File Size primitive.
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
      /// The size (in bytes) terminal on the Get File Size primitive.
      /// </summary>
      public Terminal SizeTerminal
      {
         get
         {
            return this.Terminals[1];
         }
      }
      /// <summary>
      /// The refnum out terminal on the Get File Size primitive.
      /// </summary>
      public Terminal RefnumOutTerminal
      {
         get
         {
            return this.Terminals[2];
         }
      }
      /// <summary>
      /// The error in terminal on the Get File Size primitive.
      /// </summary>
      public Terminal ErrorInTerminal
      {
         get
         {
            return this.Terminals[3];
         }
      }
      /// <summary>
      /// The file terminal on the Get File Size primitive.
      /// </summary>
      public Terminal FileTerminal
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
          // The work is synchronous, so a completed task is returned.
          this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
          return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// The unique resource identifier for the Get File Size primitive.
      /// </summary>
      public static readonly int StaticResourceId = 8063;
      /// <summary>
      /// The unique resource identifier for the Get File Size primitive.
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
      /// order. Unlike Get File Position, refnum out has 0 as its third value, and the last input
      /// is a Path named file.
      /// </summary>
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
                                                                                       {
                                                                                          new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("size (in bytes)", 2, 0, false, true, false, false, false, false, false, PFTypes.Int64),
                                                                                          new TypeSpecificTerminalData("refnum out", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
                                                                                          new TypeSpecificTerminalData("error in", 4, 0, true, true, false, false, false, true, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("file", 7, 0, true, false, true, false, false, false, false, PFTypes.Path),
                                                                                       };

      /// <summary>
      /// The values 5, 2 and 3 equal the total rows, the rows whose first flag is true, and the
      /// remaining rows.
      /// </summary>
      private static readonly TypeSpecificPrimitiveData _primitiveData =
                 new TypeSpecificPrimitiveData(PrimitiveProc.TestStatementStart,
                                               158,
                                               "Get File Size",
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
       public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
       {
           // The base propagation runs first. The steps below then adjust the file and refnum out
           // terminals on top of its result, so moving them above the await would let the base
           // overwrite them.
           await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
           FileTerminal.PullInputType();
          // This is set whether or not file is wired, replacing the Void listed in _terminalData.
          RefnumOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
          // Only a wired file input is retyped. An unwired one keeps the type it was given by the
          // steps above.
          if (FileTerminal.IsConnected)
          {
             // The compile target is passed along, so the choice between refnum and path is made
             // with the target in hand.
             Utilities.SetTerminalToByteStreamFileRefnumOrPath(FileTerminal, typePropagationAccessor.Target);        
          }
       }
   }
}
