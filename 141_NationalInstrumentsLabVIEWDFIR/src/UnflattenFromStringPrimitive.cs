using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "Unflatten From String" primitive in the DFIR
	/// object model.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly" , MessageId = "Unflatten", Justification = "TODO")]
	public class UnflattenFromStringPrimitive : Primitive, IHasConvert40Property
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 1165;
		/// <summary>
		/// Shared by all instances and filled once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static UnflattenFromStringPrimitive()
		 {
			// Outputs come first in this list, then inputs, the same order the instance
			// constructor creates terminals, so index 0 is error out and index 7 is binary string.
			var td = new List<TypeSpecificTerminalData>();
			// The third argument of 4 appears only on this error out entry and points to index 4,
			// which is error in; every other entry uses -1.
			td.Add(new TypeSpecificTerminalData("error out",0,4,false,true,false,false,false,false,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("value",2,-1,false,true,false,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("rest of the binary string",3,-1,false,true,false,false,false,false,false,BuiltinDataType.String));
			td.Add(new TypeSpecificTerminalData("type",7,-1,true,false,true,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("error in (no error)",8,-1,true,true,false,false,false,true,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("byte order (0:big-endian, network order)",9,-1,true,true,false,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("data includes array or string size? (T)",10,-1,true,true,false,false,false,false,false,BuiltinDataType.Boolean));
			td.Add(new TypeSpecificTerminalData("binary string",11,-1,true,false,true,false,false,false,false,BuiltinDataType.String));
			_terminalData = td;
			// The 8 here is the terminal count and must stay equal to the eight list entries, the
			// eight CreateTerminal calls and the bound in the range check.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 96, "Unflatten From String", StaticResourceId, 8, 5, 3, 4815, 15, 0, false, _terminalData, true, false, false);
		}

		private UnflattenFromStringPrimitive(Diagram diagram) : base(diagram)
		{
			// Convert40 starts off for a new node and is copied for a duplicate.
			Convert40 = false;
			// Three outputs then five inputs; reordering these calls would shift every named
			// terminal accessor below.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		private UnflattenFromStringPrimitive(Diagram newParentDiagram, UnflattenFromStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
			// Convert40 is the only state not handled by the base copy, so it is set here to keep
			// copies identical.
			Convert40 = nodeToCopy.Convert40;
		}

		/// <summary>
		/// Creates an instance of the "Unflatten From String" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="UnflattenFromStringPrimitive"/>.</returns>
		public static UnflattenFromStringPrimitive Create(Diagram diagram)
		{
			return new UnflattenFromStringPrimitive(diagram);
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
			// Valid indexes are 0 to 7, one per entry in the terminal list.
			Verifier.Verify(index, index < 8 && index >=0  , ExceptionGenerator.ArgumentOutOfRange , "index");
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
			// Throws InvalidCastException if the new parent is not a Diagram.
			var nd = new UnflattenFromStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets or sets the <see cref="Convert40"/> Boolean property, the Remove/Convert 4.0 menu item.
		/// </summary>
		public bool Convert40
		{
			get; set;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0, the  error out output.
		/// </summary>
		public Terminal ErrorOutTerminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1, the  value output.
		/// </summary>
		public Terminal ValueTerminal { get { return Terminals[1];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 2, the  rest of the binary string output.
		/// </summary>
		public Terminal RestOfTheBinaryStringTerminal { get { return Terminals[2];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 3, the  type input.
		/// </summary>
		public Terminal TypeTerminal { get { return Terminals[3];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 4, the  error in (no error) input.
		/// </summary>
		public Terminal ErrorInTerminal { get { return Terminals[4];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 5, the  byte order (0:big-endian, network order) input.
		/// </summary>
		public Terminal ByteOrderTerminal { get { return Terminals[5];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 6, the  data includes array or string size? (T) input.
		/// </summary>
		public Terminal IsDataIncludesArrayOrStringSizeTerminal { get { return Terminals[6];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 7, the  binary string input.
		/// </summary>
		public Terminal BinaryStringTerminal { get { return Terminals[7];} }
	}
}
