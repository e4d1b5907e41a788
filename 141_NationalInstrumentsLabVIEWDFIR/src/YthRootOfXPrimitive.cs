using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "Y-th Root of X" primitive in the DFIR
	/// object model.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly" , MessageId = "Yth", Justification = "TODO")]
	public class YthRootOfXPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 23062;
		/// <summary>
		/// Built once in the static constructor and shared by every instance.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static YthRootOfXPrimitive()
		 {
			// Output first, then x, then y, the order the instance constructor creates terminals,
			// so index 0 is the result.
			var td = new List<TypeSpecificTerminalData>();
			td.Add(new TypeSpecificTerminalData("y-th root(x)",0,-1,false,true,false,false,false,false,false,BuiltinDataType.Double));
			td.Add(new TypeSpecificTerminalData("x",1,-1,true,false,true,false,false,false,false,BuiltinDataType.Double));
			td.Add(new TypeSpecificTerminalData("y",2,-1,true,false,true,false,false,false,false,BuiltinDataType.Double));
			_terminalData = td;
			// Declares 3 terminals; its final flag is true, where the other primitives here pass
			// false.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 31, "Y-th Root of X", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
		}

		private YthRootOfXPrimitive(Diagram diagram) : base(diagram)
		{
			// Reordering these calls would swap which terminal XTerminal and YTerminal return.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// The base copies all state, so the body is empty.
		/// </summary>
		private YthRootOfXPrimitive(Diagram newParentDiagram, YthRootOfXPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "Y-th Root of X" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="YthRootOfXPrimitive"/>.</returns>
		public static YthRootOfXPrimitive Create(Diagram diagram)
		{
			return new YthRootOfXPrimitive(diagram);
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
			var nd = new YthRootOfXPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0, the  y-th root(x) output.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly" , MessageId = "Th", Justification = "TODO")]
		public Terminal YMinusThRootOfXTerminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1, the  x input.
		/// </summary>
		public Terminal XTerminal { get { return Terminals[1];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 2, the  y input.
		/// </summary>
		public Terminal YTerminal { get { return Terminals[2];} }
	}
}
