using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "Type Cast" primitive in the DFIR
	/// object model.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly" , MessageId = "TypeCast", Justification = "TODO")]
	public class TypeCastPrimitive : Primitive, IHasConvert40Property
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 1166;
		/// <summary>
		/// Shared by every instance of this primitive; set once in the static constructor and never
		/// changed afterwards.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static TypeCastPrimitive()
		 {
			// Entries are listed in terminal order, so list position must match the order the
			// instance constructor creates terminals; accessors index both by the same number.
			var td = new List<TypeSpecificTerminalData>();
			td.Add(new TypeSpecificTerminalData("x",0,-1,true,false,true,false,false,false,false,BuiltinDataType.Double));
			td.Add(new TypeSpecificTerminalData("type",1,-1,true,false,true,false,false,false,false,BuiltinDataType.Double));
			// The single output; its direction flags are the reverse of the two inputs above.
			td.Add(new TypeSpecificTerminalData("*(type *) &x",2,-1,false,true,false,false,false,false,false,BuiltinDataType.Double));
			_terminalData = td;
			// The terminal count passed here is 3, which must agree with the three entries in the
			// list and the range check in GetStaticTypeSpecificTerminalData.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 8, "Type Cast", StaticResourceId, 3, 2, 1, 4803, 3, 1, false, _terminalData, true, false, false);
		}

		private TypeCastPrimitive(Diagram diagram) : base(diagram)
		{
			// New nodes start with Convert40 off; only a copy inherits a set value.
			Convert40 = false;
			// Creation order sets the index of each terminal: 0 and 1 are inputs, 2 is the output,
			// as XTerminal, TypeTerminal and TypecastTerminal assume.
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
		}

		private TypeCastPrimitive(Diagram newParentDiagram, TypeCastPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
			// Terminals come across through the base copy constructor; Convert40 is the only
			// per-instance state and must be carried over here or the copy loses it.
			Convert40 = nodeToCopy.Convert40;
		}

		/// <summary>
		/// Creates an instance of the "Type Cast" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="TypeCastPrimitive"/>.</returns>
		public static TypeCastPrimitive Create(Diagram diagram)
		{
			return new TypeCastPrimitive(diagram);
		}

		/// <summary>
		/// Gets the resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		}

		/// <summary>
		/// Gets private primitive data common for all primitives of this kind.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}

		/// <summary>
		/// Gets public primitive data specific to this primitive.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}

		/// <summary>
		/// Gets private data common for all Terminals of the given index on primitives of this kind.
		/// </summary>
		/// <param name="index">The index of the terminal for this primitive.</param>
		/// <returns>A <see cref="TypeSpecificTerminalData"/> containing information about the terminal.</returns>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Rejects indexes outside 0 to 2 before the list lookup, so a caller gets an
			// argument-out-of-range error rather than a list exception.
			Verifier.Verify(index, index < 3 && index >=0  , ExceptionGenerator.ArgumentOutOfRange , "index");
			return _terminalData[index];
		}

		/// <summary>
		/// Gets private data common for all Terminals of the given index on primitives of this kind, overrides Node.GetTypeSpecificTerminalData.
		/// </summary>
		/// <param name="index">The index of the terminal for this primitive.</param>
		/// <returns>A <see cref="TypeSpecificTerminalData"/> containing information about the terminal.</returns>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		/// <summary>
		/// Copies the primitive into a new diagram.
		/// </summary>
		/// <param name="newParentNode">he diagram that will own the copy of the primitive.</param>
		/// <param name="copyInfo">Information about what is being copied.</param>
		/// <returns>The new copy of the node.</returns>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is a Diagram; any other node type throws
			// InvalidCastException.
			var nd = new TypeCastPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets or sets the <see cref="Convert40"/> Boolean property, the Convert/Remove 4.0 menu item.
		/// </summary>
		public bool Convert40
		{
			get; set;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0, the  left data input.
		/// </summary>
		public Terminal XTerminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1, the  right data input.
		/// </summary>
		public Terminal TypeTerminal { get { return Terminals[1];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 2, the  Data output.
		/// </summary>
		public Terminal TypecastTerminal { get { return Terminals[2];} }
	}
}
