/*
 * Defines a DFIR primitive for deleting a data value reference, with four terminals: error out,
 * the data value output, error in, and a Static reference input. The declared types default to a
 * reference to SolvaNia.Double. DoTypePropagationAsync refines them from the wiring: after the
 * base pass it constrains the reference input to data value reference or external data value
 * reference types, derives the value output from that input's element type, and then runs the
 * restricted-reference check on the same input. Because the value output is read from the input's
 * type, the input must be settled first.
 */
namespace NationalInstruments.VI.Dfir
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;

  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Compiler;
  using NationalInstruments.Compiler.SemanticAnalysis;
  using NationalInstruments.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.TypeDefinitions.Compiler;
  using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

  /// <summary>
  /// DFIR Primitive node for the 'Delete Data Value Reference' function.
  /// </summary>
  /// <UsedByOGPlugin><c>Delete Data Value Reference</c></UsedByOGPlugin>
  public sealed class DeleteDataValueReferencePrimitive : PluginPrimitiveNode
  {
    private DeleteDataValueReferencePrimitive(Diagram diagram)
    : base(diagram, _terminalData)
    {
    }
    
    private DeleteDataValueReferencePrimitive(Diagram newParentDiagram, DeleteDataValueReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DeleteDataValueReferencePrimitive Create(Diagram diagram)
    {
      return new DeleteDataValueReferencePrimitive(diagram);
    }

		/// <summary>
		/// Each index must match the position of the terminal's entry in _terminalData: 0 error
		/// out, 1 data value, 2 error in, 3 data value reference.
		/// </summary>
		public Terminal ErrorOutTerminal
		{
			get { return Terminals[0]; }
		}

		public Terminal ValueOutTerminal
		{
			get { return Terminals[1]; }
		}

		public Terminal ErrorInTerminal
		{
			get { return Terminals[2]; }
		}

		public Terminal ReferenceInTerminal
		{
			get { return Terminals[3]; }
		}

    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      get { return RuntimeBehaviorFlags.SideEffects | RuntimeBehaviorFlags.PerformsInterruptibleOperation; }
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new DeleteDataValueReferencePrimitive((Diagram)newParentNode, this, copyInfo);
    }
    
    /// <inheritdoc />
    public async override System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
      // This must run after the base pass and before the next line, because the next line reads
      // the reference input's type that this call settles.
      SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, t => PFTypes.IsDataValueReference(t) || PFTypes.IsExternalDataValueReference(t));
      // With the default input type, a reference to SolvaNia.Double, the output becomes
      // SolvaNia.Double, which matches its declared default. A wired reference replaces this with
      // that reference's element type.
      ValueOutTerminal.DataType = ReferenceInTerminal.DataType.GetElementType();
      // This runs last, so the check sees the reference input's final propagated type rather than
      // the declared default.
      RestrictedReferencesSemanticAnalysisHelper.CheckForRestrictedReferenceCreationOrDeletion(ReferenceInTerminal);
    }
    
    private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
    {
      new CommonPluginNodeTerminalInfo
      {
        Name = "error out",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Error
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "data value",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Double
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "error in",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Error
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "data value reference",
        Direction = Direction.Input,
        Usage = TerminalUsage.Static,
        DataType = PFTypes.MakeDataValueReference(SolvaNia.Double)
      },
    };

  }

}
