/*
 * Defines a DFIR primitive for deleting a variant attribute. It has three outputs (error out, a
 * found flag, variant out) followed by three inputs (error in, the attribute name, and the
 * variant). All types are fixed SolvaNia types from _terminalData, and there is no type
 * propagation override, so the terminals never change type. It also does not override
 * RuntimeBehavior, so it reports whatever the base PluginPrimitiveNode returns.
 */
namespace NationalInstruments.VI.Dfir
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;

  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.DynamicProperties;
  using NationalInstruments.Dfir;
  using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

  /// <summary>
  /// DFIR Primitive node for the 'Delete Variant Attribute' function.
  /// </summary>
  /// <UsedByOGPlugin><c>Delete Variant Attribute</c></UsedByOGPlugin>
  public sealed class DeleteVariantAttributePrimitive : PluginPrimitiveNode
  {
    private DeleteVariantAttributePrimitive(Diagram diagram)
    : base(diagram, _terminalData)
    {
    }
    
    private DeleteVariantAttributePrimitive(Diagram newParentDiagram, DeleteVariantAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
      : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    public static DeleteVariantAttributePrimitive Create(Diagram diagram)
    {
      return new DeleteVariantAttributePrimitive(diagram);
    }

		/// <summary>
		/// Indices 0 to 5 follow the order of _terminalData, outputs first and then inputs.
		/// </summary>
		public Terminal ErrorOutTerminal
		{
			get { return Terminals[0]; }
		}

		public Terminal FoundTerminal
		{
			get { return Terminals[1]; }
		}

		public Terminal VariantOutTerminal
		{
			get { return Terminals[2]; }
		}

		public Terminal ErrorInTerminal
		{
			get { return Terminals[3]; }
		}

		public Terminal NameTerminal
		{
			get { return Terminals[4]; }
		}

		/// <summary>
		/// Index 5 is the only terminal on this node with TerminalUsage.Static.
		/// </summary>
		public Terminal VariantInTerminal
		{
			get { return Terminals[5]; }
		}

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Passes this node as the original to the copy constructor. The cast throws
      // InvalidCastException for a parent that is not a Diagram.
      return new DeleteVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
    }
    
    /// <summary>
    /// The name input, labelled "(all attributes)", is the only String terminal. The variant type
    /// appears on both the Static input and the variant out output.
    /// </summary>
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
        Name = "found",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Boolean
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "variant out",
        Direction = Direction.Output,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.Variant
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
        Name = "name (all attributes)",
        Direction = Direction.Input,
        Usage = TerminalUsage.Normal,
        DataType = SolvaNia.String
      },
      new CommonPluginNodeTerminalInfo
      {
        Name = "variant",
        Direction = Direction.Input,
        Usage = TerminalUsage.Static,
        DataType = SolvaNia.Variant
      },
    };

  }

}
