/*
 * Represents the "Open VI Reference" primitive as a plugin diagram node whose eight terminals come
 * from the static _terminalData table. The order of that table fixes the Terminals index each
 * terminal property reads. Type propagation gives most terminals fixed types, picks the VI
 * reference output type from the optional type specifier input, and flags required and recommended
 * connections. Before code generation the node decomposes into a legacy primitive built from
 * _primitiveData, _terminalData and StaticResourceId. _terminalData is declared before
 * _primitiveData because static initializers run in textual order and _primitiveData reads it.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
   internal class OpenInteropVIReferenceNode : PluginNode
   {
      /// <summary>
      /// Builds the terminal layout from the shared _terminalData table. Callers use Create, since
      /// both constructors are private.
      /// </summary>
      private OpenInteropVIReferenceNode(Diagram diagram)
         : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
      {
      }

      // Copy constructor for use in copying, flattening, etc.
      private OpenInteropVIReferenceNode(Diagram newParentDiagram,
         OpenInteropVIReferenceNode nodeToCopy,
         NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      public static OpenInteropVIReferenceNode Create(Diagram diagram)
      {
         return new OpenInteropVIReferenceNode(diagram);
      }

      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            // Both flags are combined into one bitwise value, so the node reports itself as
            // invokable and debuggable at once.
            return RuntimeBehaviorFlags.Invokable | RuntimeBehaviorFlags.Debuggable;
         }
      }

      /// <summary>
      /// Copie the node into a specifice diagram.
      /// </summary>
      /// <param name="newParentNode">Node new parent.</param>
      /// <param name="copyInfo">The NodeCopyInfo.</param>
      /// <returns>The copied node.</returns>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // The new parent must be a Diagram, or the cast throws InvalidCastException. The copy
         // constructor passes this node and copyInfo to the base class to do the copying.
         return new OpenInteropVIReferenceNode((Diagram)newParentNode, this, copyInfo);
      }

      public Terminal ErrorOutTerminal
      {
         get
         {
            // Index 0 matches the first _terminalData entry, "error out". Every terminal property
            // relies on the list order, so reordering the table without updating these indices
            // would give terminals the wrong types.
            return Terminals[0];
         }
      }

      public Terminal VIReferenceTerminal
      {
         get
         {
            return Terminals[1];
         }
      }

      public Terminal PasswordTerminal
      {
         get
         {
            return Terminals[2];
         }
      }

      public Terminal TypeSpecifierVIRefnumTerminal
      {
         get
         {
            return Terminals[3];
         }
      }

      public Terminal ErrorInTerminal
      {
         get
         {
            return Terminals[4];
         }
      }

      public Terminal OptionsTerminal
      {
         get
         {
            return Terminals[5];
         }
      }

      public Terminal VIPathTerminal
      {
         get
         {
            return Terminals[6];
         }
      }

      public Terminal ApplicationReferenceTerminal
      {
         get
         {
            return Terminals[7];
         }
      }

      /// <summary>
      /// A single static instance is shared by all nodes of this kind. The instance property
      /// TypeSpecificData forwards to it.
      /// </summary>
      public static TypeSpecificPrimitiveData StaticTypeSpecificData
      {
         get
         {
            return _primitiveData;
         }
      }

      public TypeSpecificPrimitiveData TypeSpecificData
      {
         get
         {
            return StaticTypeSpecificData;
         }
      }

      public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
      {
         // The index is checked against _terminalData before the lookup. The table has eight
         // entries, so the valid range is 0 through 7.
         Verifier.VerifyArgumentInRange(index, _terminalData, "index");
         return _terminalData[index];
      }

      public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
      {
         return GetStaticTypeSpecificTerminalData(index);
      }

      /// <summary>
      /// This is the same value stored in _primitiveData and is passed to the legacy primitive
      /// during decomposition.
      /// </summary>
      public static readonly int StaticResourceId = 8010;

      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         // Always decomposes before code generation, regardless of target, so DecomposeAsync runs
         // for every compiled instance.
         return DecomposeStrategy.BeforeCodeGen;
      }

      public override Task DoTypePropagationAsync(Node node,
         ITypePropagationAccessor typePropagationAccessor,
         CompileCancellationToken cancellationToken)
      {
         // Input types are pulled first so that TypeSpecifierVIRefnumTerminal.DataType reflects
         // the wired source when it is tested below.
         SemanticAnalysisTools.PullInputTypes(node);

         ApplicationReferenceTerminal.DataType = VITypes.ApplicationRefnum;
         VIPathTerminal.DataType = PFTypes.Path;
         PasswordTerminal.DataType = PFTypes.String;
         ErrorInTerminal.DataType = PFTypes.Error;
         OptionsTerminal.DataType = PFTypes.Int32;

         // Determine whether we have a type specifier on the input or on the output
         if (TypeSpecifierVIRefnumTerminal.IsConnected 
            && PFTypes.IsStrictVIRefnum(TypeSpecifierVIRefnumTerminal.DataType))
         {
            // For example, a wired strict VI refnum flows through unchanged to the output, so
            // callers downstream see the specific type.
            VIReferenceTerminal.DataType = TypeSpecifierVIRefnumTerminal.DataType;
         }
         else
         {
            // This covers an unwired specifier, or a wired one that is not a strict VI refnum. In
            // both cases the output falls back to the generic VI refnum type.
            VIReferenceTerminal.DataType = DfirTypes.VIRefnum;
         }

         ErrorOutTerminal.DataType = PFTypes.Error;

         // The application reference and the VI path must be wired. The error terminals are only
         // recommended, and the password is marked with no usage requirement.
         SemanticAnalysisTools.TestRequiredTerminalConnected(ApplicationReferenceTerminal);
         SemanticAnalysisTools.TestRequiredTerminalConnected(VIPathTerminal);

         PasswordTerminal.Usage = TerminalUsage.None;
         SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
         SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);

         // All the work is synchronous, so an already completed task is returned.
         return NationalInstruments.Core.AsyncHelpers.CompletedTask;
      }

      public override Task DecomposeAsync(Diagram diagram,
         DecompositionTerminalAssociator terminalAssociator,
         ISemanticAnalysisTargetInfo targetInfo,
         CompileCancellationToken cancellationToken)
      {
         // Replaces this node in the diagram with a legacy primitive. terminalAssociator maps its
         // terminals onto the new node using the same _terminalData order.
         this.CreateLegacyPrimitiveFromPluginPrimitive(
            diagram,
            terminalAssociator,
            TypeSpecificData,
            _terminalData,
            StaticResourceId);

         return NationalInstruments.Core.AsyncHelpers.CompletedTask;
      }

      // Terminal Info
      private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
      {
         new TypeSpecificTerminalData("error out", 0, 4
            , false, true, false, false
            , false, false, false
            , PFTypes.Error),
         
         new TypeSpecificTerminalData("vi reference", 3, 0
            , false, true, false, false
            , false, false, false
            , DfirTypes.VIRefnum),
         
         new TypeSpecificTerminalData("password (\")", 6, 0
            , true, true, false, false
            , false, false, false
            , PFTypes.String),
         
         new TypeSpecificTerminalData("type specifier VI Refnum (for type only)", 7, 0
            , true, true, false, false
            , false, false, false
            , DfirTypes.VIRefnum),
         
         new TypeSpecificTerminalData("error in (no error)", 8, 0
            , true, true, false, false
            , false, true, false
            , PFTypes.Error),

         new TypeSpecificTerminalData("options", 9, 0
            , true, false, false, false
            , false, false, false
            , PFTypes.Int32),

         new TypeSpecificTerminalData("vi path", 10, 0
            , true, false, true, false
            , false, false, false
            , PFTypes.Path),

         new TypeSpecificTerminalData("application reference", 11, 0
            , true, true, false, false
            , false, false, false
            , VITypes.ApplicationRefnum)
         };

      // Primitive info
      private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.LabVIEW400
        ,90
        ,"Open VI Reference"
        ,8010
        ,8
        ,6
        ,2
        ,4815
        ,15
        ,0
        ,false
        ,_terminalData, false
        ,true
        ,false
        );
   }
}
