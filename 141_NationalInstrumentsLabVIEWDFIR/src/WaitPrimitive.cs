using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// A class that represents the "Wait (ms)" primitive in the DFIR
	/// object model.
	/// </summary>
	public class WaitPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for the primitive's <see cref="Primitive.TypeSpecificData"/>.
		/// </summary>
		public const int StaticResourceId = 1302;
		/// <summary>
		/// Shared by all instances and filled once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static WaitPrimitive()
		 {
			// Output first, then input, matching the creation order below.
			var td = new List<TypeSpecificTerminalData>();
			// The third argument of 1 on this output points to index 1, the milliseconds to wait
			// input; unlike other outputs, both of its direction flags are false.
			td.Add(new TypeSpecificTerminalData("millisecond timer value",0,1,false,false,false,false,false,false,false,BuiltinDataType.UInt32));
			td.Add(new TypeSpecificTerminalData("milliseconds to wait",1,-1,true,false,true,false,false,true,false,BuiltinDataType.UInt32));
			_terminalData = td;
			// Declares 2 terminals, in step with the list and the range check; its last three
			// flags are false, true, false, unlike the true, false, false that most of the other
			// primitives here pass.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 27, "Wait (ms)", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, false, true, false);
		}

		private WaitPrimitive(Diagram diagram) : base(diagram)
		{
			// Index 0 is the timer value output and index 1 the wait input.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No extra per-instance state, so only the base copy runs.
		/// </summary>
		private WaitPrimitive(Diagram newParentDiagram, WaitPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates an instance of the "Wait (ms)" primitive.
		/// </summary>
		/// <param name="diagram">The diagram that will own the created primitive.</param>
		/// <returns>An instance of <see cref="WaitPrimitive"/>.</returns>
		public static WaitPrimitive Create(Diagram diagram)
		{
			return new WaitPrimitive(diagram);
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
			// Valid indexes are 0 and 1.
			Verifier.Verify(index, index < 2 && index >=0  , ExceptionGenerator.ArgumentOutOfRange , "index");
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
			var nd = new WaitPrimitive((Diagram)newParentNode, this, copyInfo);
			return nd;
		}
			
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 0, the  millisecond timer value output.
		/// </summary>
		public Terminal MillisecondTimerValueTerminal { get { return Terminals[0];} }
		/// <summary>
		/// Gets the <see cref="Terminal"/> at index 1, the  milliseconds to wait input.
		/// </summary>
		public Terminal MillisecondsToWaitTerminal { get { return Terminals[1];} }
	}
}
