using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "UTF-8 to Text" primitive in the DFIR
	/// object model.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly" , MessageId = "UTF", Justification = "TODO")]
	public class UTFMinus8ToTextPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 23067;
		/// <summary>
		/// Built once in the static constructor and shared by every instance.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static UTFMinus8ToTextPrimitive()
		 {
			// Two outputs then two inputs, in step with the instance constructor, so error out is
			// index 0 and utf-8 text is index 3.
			var td = new List<TypeSpecificTerminalData>();
			// The third argument of 2 on error out points to index 2, the error in entry; other
			// entries use -1.
			td.Add(new TypeSpecificTerminalData("error out",0,2,false,true,false,false,false,false,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("text",3,-1,false,true,false,false,false,false,false,BuiltinDataType.String));
			td.Add(new TypeSpecificTerminalData("error in",8,-1,true,true,false,false,false,false,false,BuiltinDataType.FromType(typeof(Error))));
			td.Add(new TypeSpecificTerminalData("utf-8 text",11,-1,true,false,true,false,false,false,false,BuiltinDataType.String));
			_terminalData = td;
			// Declares 4 terminals, which must match the list, the CreateTerminal calls and the
			// range check.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 99, "UTF-8 to Text", StaticResourceId, 4, 2, 2, 4815, 15, 0, false, _terminalData, true, false, false);
		}

		private UTFMinus8ToTextPrimitive(Diagram diagram) : base(diagram)
		{
			// Indexes 0 and 1 are outputs, 2 and 3 inputs, as the accessors assume.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// The base copy covers all state, so the body is empty.
		/// </summary>
		private UTFMinus8ToTextPrimitive(Diagram newParentDiagram, UTFMinus8ToTextPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "UTF-8 to Text" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="UTFMinus8ToTextPrimitive"/>.</returns>
		public static UTFMinus8ToTextPrimitive Create(Diagram diagram)
		{
			return new UTFMinus8ToTextPrimitive(diagram);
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
			// Valid indexes are 0 to 3.
			Verifier.Verify(index, index < 4 && index >=0  , ExceptionGenerator.ArgumentOutOfRange , "index");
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
			var nd = new UTFMinus8ToTextPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0, the  error out optional error cluster.
		/// </summary>
		public Terminal ErrorOutTerminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1, the  text output.
		/// </summary>
		public Terminal TextTerminal { get { return Terminals[1];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 2, the  error in optional error cluster.
		/// </summary>
		public Terminal ErrorInTerminal { get { return Terminals[2];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 3, the  utf-8 text input.
		/// </summary>
		public Terminal UtfMinus8TextTerminal { get { return Terminals[3];} }
	}
}
