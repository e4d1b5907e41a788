using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "_Unnamed_1160" primitive in the DFIR
	/// object model.
	/// </summary>
	public class Unnamed1160Primitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 1160;
		/// <summary>
		/// Shared by all instances and built once in the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static Unnamed1160Primitive()
		 {
			// One input then two outputs, matching the creation order in the instance constructor
			// and the indexes used by the accessors.
			var td = new List<TypeSpecificTerminalData>();
			td.Add(new TypeSpecificTerminalData("Unnamed0",0,-1,true,false,true,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("Unnamed1",1,-1,false,true,false,false,false,false,false,BuiltinDataType.Int16Array1D));
			td.Add(new TypeSpecificTerminalData("Unnamed2",2,-1,false,true,false,false,false,false,false,BuiltinDataType.String));
			_terminalData = td;
			// Declares 3 terminals, which must match the list entries, the three CreateTerminal
			// calls and the range check.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 2, "_Unnamed_1160", StaticResourceId, 3, 1, 2, 4802, 2, 2, false, _terminalData, true, false, false);
		}

		private Unnamed1160Primitive(Diagram diagram) : base(diagram)
		{
			// Index 0 is the input, 1 and 2 the outputs.
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
		}

		/// <summary>
		/// The base copies everything this class has, so nothing more is set here.
		/// </summary>
		private Unnamed1160Primitive(Diagram newParentDiagram, Unnamed1160Primitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "_Unnamed_1160" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="Unnamed1160Primitive"/>.</returns>
		public static Unnamed1160Primitive Create(Diagram diagram)
		{
			return new Unnamed1160Primitive(diagram);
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
			// Valid indexes are 0 to 2.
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
			// Throws InvalidCastException if the new parent is not a Diagram.
			var nd = new Unnamed1160Primitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0.
		/// </summary>
		public Terminal Unnamed0Terminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1.
		/// </summary>
		public Terminal Unnamed1Terminal { get { return Terminals[1];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 2.
		/// </summary>
		public Terminal Unnamed2Terminal { get { return Terminals[2];} }
	}
}
