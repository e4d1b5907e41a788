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
   /// The GetPermissionsPrimitive class represents the Get Permissions primitive in DFIR.
   /// </summary>
   public sealed class GetPermissionsPrimitive : PluginNode
   {
      /// <summary>
      /// The terminals are built from _terminalData, so every new node has its seven rows in list
      /// order. This constructor is private, so new nodes come only from Create.
      /// </summary>
      private GetPermissionsPrimitive(Diagram diagram) :
         base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      /// <summary>
      /// Used only by CopyNodeInto; the terminal layout comes from nodeToCopy through the base
      /// class, not from _terminalData.
      /// </summary>
      private GetPermissionsPrimitive(Diagram newParentDiagram, GetPermissionsPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Constructing operator
      /// </summary>
      /// <param name="diagram">The diagram which will hold this node</param>
      /// <returns>a new GetPermissionsPrimitive instance</returns>
      public static GetPermissionsPrimitive Create(Diagram diagram)
      {
         return new GetPermissionsPrimitive(diagram);
      }

       /// <summary>
       /// RuntimeBehavior
       /// </summary>
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            // The same pair of flags is returned for every instance, whatever is wired.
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
          return new GetPermissionsPrimitive((Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// The error out terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal ErrorOutTerminal
      {
         get
         {
            // Each index is the position of the row in _terminalData: 0 to 4 are outputs and 5 to
            // 6 are inputs. Reordering the list shifts every property.
            return this.Terminals[0];
         }
      }
      /// <summary>
      /// The group terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal GroupTerminal
      {
         get
         {
            return this.Terminals[1];
         }
      }
      /// <summary>
      /// The owner terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal OwnerTerminal
      {
         get
         {
            return this.Terminals[2];
         }
      }
      /// <summary>
      /// The path out terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal PathOutTerminal
      {
         get
         {
            return this.Terminals[3];
         }
      }
      /// <summary>
      /// The permissions terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal PermissionsTerminal
      {
         get
         {
            return this.Terminals[4];
         }
      }
      /// <summary>
      /// The error in terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal ErrorInTerminal
      {
         get
         {
            return this.Terminals[5];
         }
      }
      /// <summary>
      /// The path terminal on the Get Permissions primitive.
      /// </summary>
      public Terminal PathTerminal
      {
         get
         {
            return this.Terminals[6];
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
      /// The unique resource identifier for the Get Permissions primitive.
      /// </summary>
      public static readonly int StaticResourceId = 8065;
      /// <summary>
      /// The unique resource identifier for the Get Permissions primitive.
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
      /// order. In output rows, error out has 5 (the position of error in) and path out has 6 (the
      /// position of path).
      /// </summary>
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
                                                                                       {
                                                                                          new TypeSpecificTerminalData("error out", 0, 5, false, true, false, false, false, false, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("group", 1, 0, false, true, false, false, false, false, false, PFTypes.String),
                                                                                          new TypeSpecificTerminalData("owner", 2, 0, false, true, false, false, false, false, false, PFTypes.String),
                                                                                          new TypeSpecificTerminalData("path out", 3, 6, false, true, false, false, false, false, false, PFTypes.Path),
                                                                                          new TypeSpecificTerminalData("permissions", 5, 0, false, true, false, false, false, false, false, PFTypes.Int16),
                                                                                          new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
                                                                                          new TypeSpecificTerminalData("path", 11, 0, true, false, true, false, false, false, false, PFTypes.Path),
                                                                                       };

      /// <summary>
      /// The values 7, 2 and 5 equal the total rows, the rows whose first flag is true, and the
      /// remaining rows. Recheck them when a row is added or removed.
      /// </summary>
      private static readonly TypeSpecificPrimitiveData _primitiveData =
                 new TypeSpecificPrimitiveData(PrimitiveProc.TestStatementStart,
                                               160,
                                               "Get Permissions",
                                               StaticResourceId,
                                               7,
                                               2,
                                               5,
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
          // Valid indexes here are 0 to 6, and the check runs before the list is indexed.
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
