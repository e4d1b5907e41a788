using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "_Unnamed_1161" primitive in the DFIR
	/// object model.
	/// </summary>
	public class Unnamed1161Primitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 1161;
		/// <summary>
		/// Shared by all instances and filled once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static Unnamed1161Primitive()
		 {
			// Two outputs then two inputs, the order the instance constructor creates terminals,
			// so indexes line up.
			var td = new List<TypeSpecificTerminalData>();
			td.Add(new TypeSpecificTerminalData("Unnamed0",0,-1,false,true,false,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("Unnamed1",1,-1,false,true,false,false,false,false,false,BuiltinDataType.Boolean));
			td.Add(new TypeSpecificTerminalData("Unnamed2",2,-1,true,false,true,false,false,false,false,BuiltinDataType.Void));
			td.Add(new TypeSpecificTerminalData("Unnamed3",3,-1,true,false,true,false,false,false,false,BuiltinDataType.String));
			_terminalData = td;
			// Declares 4 terminals, which must stay equal to the list length, the CreateTerminal
			// calls and the range bound.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 3, "_Unnamed_1161", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
		}

		private Unnamed1161Primitive(Diagram diagram) : base(diagram)
		{
			// Indexes 0 and 1 are outputs, 2 and 3 inputs.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No extra per-instance state, so only the base copy runs.
		/// </summary>
		private Unnamed1161Primitive(Diagram newParentDiagram, Unnamed1161Primitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "_Unnamed_1161" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="Unnamed1161Primitive"/>.</returns>
		public static Unnamed1161Primitive Create(Diagram diagram)
		{
			return new Unnamed1161Primitive(diagram);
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
			// The new parent must be a Diagram or the cast throws.
			var nd = new Unnamed1161Primitive((Diagram)newParentNode, this, copyInfo);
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
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 3.
		/// </summary>
		public Terminal Unnamed3Terminal { get { return Terminals[3];} }
	}
}
