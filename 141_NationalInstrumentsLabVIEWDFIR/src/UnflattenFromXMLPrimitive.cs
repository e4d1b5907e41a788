using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "Unflatten From XML" primitive in the DFIR
	/// object model.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly" , MessageId = "Unflatten", Justification = "TODO")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly" , MessageId = "XML", Justification = "TODO")]
	public class UnflattenFromXMLPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 8401;
		/// <summary>
		/// Built once in the static constructor and shared read-only by every instance.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static UnflattenFromXMLPrimitive()
		 {
			// Two outputs then three inputs, in the same order as the instance constructor, so
			// list positions match terminal indexes.
			var td = new List<TypeSpecificTerminalData>();
			// The third argument of 2 on error out points to index 2, the error in entry; other
			// entries use -1.
			td.Add(new TypeSpecificTerminalData("error out",0,2,false,true,false,false,false,false,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("value",1,-1,false,true,false,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("error in (no error)",4,-1,true,true,false,false,false,true,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("type",5,-1,true,false,true,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("xml string",6,-1,true,false,true,false,false,false,false,BuiltinDataType.String));
			_terminalData = td;
			// Declares 5 terminals, which must stay in step with the list, the constructor and the
			// range check.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 86, "Unflatten From XML", StaticResourceId, 5, 3, 2, 4812, 12, 0, false, _terminalData, true, false, false);
		}

		private UnflattenFromXMLPrimitive(Diagram diagram) : base(diagram)
		{
			// Indexes 0 and 1 are outputs and 2 to 4 inputs, as the terminal accessors assume.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No per-instance state beyond what the base copies, so the body is empty.
		/// </summary>
		private UnflattenFromXMLPrimitive(Diagram newParentDiagram, UnflattenFromXMLPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "Unflatten From XML" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="UnflattenFromXMLPrimitive"/>.</returns>
		public static UnflattenFromXMLPrimitive Create(Diagram diagram)
		{
			return new UnflattenFromXMLPrimitive(diagram);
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
			// Valid indexes are 0 to 4; anything else raises an argument-out-of-range error.
			Verifier.Verify(index, index < 5 && index >=0  , ExceptionGenerator.ArgumentOutOfRange , "index");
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
			// The new parent must be a Diagram or the cast throws.
			var nd = new UnflattenFromXMLPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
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
		/// Gets the <see cref="Terminal"/> at index 2, the  error in (no error) input.
		/// </summary>
		public Terminal ErrorInTerminal { get { return Terminals[2];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 3, the  type input.
		/// </summary>
		public Terminal TypeTerminal { get { return Terminals[3];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 4, the  xml string input.
		/// </summary>
		public Terminal XmlStringTerminal { get { return Terminals[4];} }
	}
}
