using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.IntrinsicPolymorphism;
using NationalInstruments.DataTypes;
using DataTypesPF = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Resources;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.PanelCommon.Common;
using System.Threading.Tasks;


namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// 'Close Reference' primitive.
   /// </summary>
   public sealed class CloseReferencePrimitive : PluginNode
   {
      private CloseReferencePrimitive(Diagram diagram)
         : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      private CloseReferencePrimitive(Diagram newParentDiagram, CloseReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo) {}

      /// <summary>
      /// Creates a CloseReferencePrimitive node and returns it.
      /// </summary>
      /// <param name="diagram">The diagram that should contain the new node.</param>
      /// <returns>The new node.</returns>
      public static CloseReferencePrimitive Create(Diagram diagram)
      {
         return new CloseReferencePrimitive(diagram);
      }

      /// <inheritdoc />
      public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CanExecute | RuntimeBehaviorFlags.IsAlwaysActive;

      /// <inheritdoc />
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new CloseReferencePrimitive((Diagram)newParentNode, this, copyInfo);
      }

      #region Accessors

      /// <summary>
      /// Gets the "error out" terminal.
      /// </summary>
      public Terminal ErrorOutTerminal => Terminals[0];

      /// <summary>
      /// Gets the "error in" terminal.
      /// </summary>
      public Terminal ErrorInTerminal => Terminals[1];

      /// <summary>
      /// Gets the "reference" terminal.
      /// </summary>
      public Terminal ReferenceTerminal => Terminals[2];

      #endregion

      /// <inheritdoc />
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         // The node is always replaced by its legacy primitive, so it never survives compilation
         // as itself.
         return DecomposeStrategy.Always;
      }

      /// <inheritdoc />
      public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
         ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
      {
         // The replacement is built from the same static terminal list and resource id, so its
         // terminals line up index for index with this node's.
         this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
         return Core.AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Primitive resource Id.
      /// </summary>
      public static readonly int StaticResourceId = 8011;
      /// <summary>
      /// Primitive resource Id.
      /// </summary>
      public int ResourceId => StaticResourceId;

      #region Primitive and Terminal data

      /// <summary>
      /// Primitive type specific data.
      /// </summary>
      public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

      /// <summary>
      /// Primitive type specific data.
      /// </summary>
      public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

      /// <summary>
      /// Gets the specified static type specific data of this primitive.
      /// </summary>
      /// <param name="index">Index of terminal to get data for. Use Terminals[i].Index or XXXTerminal.Index to get the value for the index.</param>
      /// <returns>Static TypeSpecificTerminalData</returns>
      public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
      {
         // The index is checked against the list bounds before the lookup, so a bad index fails
         // here rather than inside the indexer.
         Verifier.VerifyArgumentInRange(index, _terminalData, "index");
         return _terminalData[index];
      }

      /// <summary>
      /// Gets the specified type specific data of this primitive.
      /// </summary>
      /// <param name="index">Index of terminal to get data for. Use Terminals[i].Index or XXXTerminal.Index to get the value for the index.</param>
      /// <returns>TypeSpecificTerminalData</returns>
      public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
      {
         return GetStaticTypeSpecificTerminalData(index);
      }

      /// <summary>
      /// Order defines terminal indices: outputs first, then inputs. The accessors read
      /// Terminals[0..2] by position, so reordering entries silently rebinds ErrorOutTerminal,
      /// ErrorInTerminal and ReferenceTerminal. The reference entry is typed Void because its real
      /// type is set during type propagation.
      /// </summary>
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            {
                  //Out (Source) Terminals
                  new TypeSpecificTerminalData("error out",
                      0,
                      1,
                      false,
                      true,
                      false,
                      false,
                      false,
                      false,
                      false,
                      DataTypesPF.Error),
                  //IN (Sink) Terminals
                  new TypeSpecificTerminalData("error in (no error)",
                      8,
                      0,
                      true,
                      true,
                      false,
                      false,
                      false,
                      true,
                      false,
                      DataTypesPF.Error),
                  new TypeSpecificTerminalData(" reference",
                      11,
                      0,
                      true,
                      false,
                      true,
                      false,
                      false,
                      false,
                      false,
                      DataTypesPF.Void)
            };

      /// <summary>
      /// Static fields initialize in textual order, so _terminalData must stay above this field or
      /// a null list is passed in. The id 8011 here must stay equal to StaticResourceId.
      /// </summary>
      private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.ExecOnCompletionProc,
            91,
            "Close Reference",
            8011,
            3,
            2,
            1,
            4815,
            15,
            0,
            false,
            _terminalData,
            shouldReloadOnEdge: false,
            hasStaticName: true);

      #endregion

      /// <inheritdoc />
      public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         // Base propagation runs first so that the reference terminal set below is the last word
         // on its type.
         await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
         // The wired type is kept only when it is a refnum kind this node can close, or an array
         // of one; anything else, including an unwired terminal, falls through to the default
         // below.
         if (ReferenceTerminal.IsConnected && IsValidInputToCloseReference(ReferenceTerminal.ConnectedTerminal.DataType))
         {
            SemanticAnalysisTools.PullInputType(ReferenceTerminal);
         }
         else
         {
            // Unwired or unsupported input falls back to a VI refnum, so the terminal always ends
            // up with a concrete refnum type.
            ReferenceTerminal.DataType = DfirTypes.VIRefnum;
         }
      }

      /// <summary>
      /// Accepts a single supported refnum or an array whose element type is supported; an array of
      /// unsupported refnums is rejected.
      /// </summary>
      private bool IsValidInputToCloseReference(ValriTor inputRefnumType)
      {
         return IsRefnumTypeSupportedByCloseReference(inputRefnumType) ||
                inputRefnumType.IsArrayOfType(type => IsRefnumTypeSupportedByCloseReference(type));
      }

      /// <summary>
      /// The refnum kinds Close Reference accepts. A kind not listed here makes the reference
      /// terminal fall back to a VI refnum.
      /// </summary>
      private bool IsRefnumTypeSupportedByCloseReference(ValriTor refnumType)
      {
         return refnumType.IsVIRefnum() ||
                refnumType.IsApplicationRefnum() ||
                refnumType.IsActiveXRefnum() ||
                refnumType.IsComponentRefnum() ||
                refnumType.IsControlReference();
      }
   }
}
