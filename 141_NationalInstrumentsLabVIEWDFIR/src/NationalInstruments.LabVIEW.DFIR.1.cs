/*
 * Defines nine primitive node classes for a diagram, all built to one pattern. A static
 * constructor fills a per-class list of terminal descriptions and one primitive description, and
 * every instance shares both. A private constructor creates the terminals of a new node in the
 * same order as that list, and named properties read terminals back by fixed index. New nodes come
 * only from each class's static Create, and copies come only from CopyNodeInto. The list order,
 * the CreateTerminal order, the index-check bound and the property indices must stay in step when
 * any class is changed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Node whose terminal slot 0 is a Double output named "abs(x)" and slot 1 a Double input named
	/// "x".
	/// </summary>
	public class  AbsoluteValuePrimitive : Primitive
	{
	 
		/// <summary>
		/// The same value is passed into the shared primitive data and returned by ResourceId, so
		/// editing only one of those places would make them disagree.
		/// </summary>
		public const int StaticResourceId = 1054;
		/// <summary>
		/// Shared by every instance of this class; it is set once in the static constructor and
		/// handed out as is by both StaticTypeSpecificData and TypeSpecificData.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Holds two entries indexed by position, and GetStaticTypeSpecificTerminalData indexes it
		/// directly, so its length must equal the bound used in that method's range check.
		/// </summary>
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		/// <summary>
		/// The static constructor runs once, before the type is first used, so both static fields
		/// are filled before any instance or static accessor can read them.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AbsoluteValuePrimitive ()
		{ 
			// The list is built in a local and assigned before the primitive data is created, so
			// the primitive data receives the filled list rather than null.
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			// The second argument of each entry equals its position in the list; entry 0 is the
			// output and lines up with the first CreateTerminal call.
			newTerminalData.Add(new TypeSpecificTerminalData("abs(x)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			newTerminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			_terminalData = newTerminalData;
			// Receives the same list object stored in _terminalData, so both static fields
			// describe one set of terminals.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 4, "Absolute Value", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		} 
		/// <summary>
		/// Private, so code outside the class has to go through Create to get a new node.
		/// </summary>
		private AbsoluteValuePrimitive(Diagram diagram)
			: base(diagram)
		{
			// Created first so that it occupies slot 0, matching terminal data entry 0 and the
			// index read by AbsOfXTerminal.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AbsoluteValuePrimitive(Diagram newParentDiagram, AbsoluteValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		/// <summary>
		/// The only public way to build a fresh node; the private constructor gives it its two
		/// terminals.
		/// </summary>
		public static AbsoluteValuePrimitive Create(Diagram diagram)
		{
			return new AbsoluteValuePrimitive(diagram);
		} 

		/// <summary>
		/// As an override, a caller holding only a Primitive reference still gets this class's
		/// constant, 1054.
		/// </summary>
		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		/// <summary>
		/// Instance view of the shared static object, so every node of this class returns the
		/// identical TypeSpecificPrimitiveData.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		/// <summary>
		/// Checks that the index lies in 0..1 before touching the list. For example, index 1 passes
		/// (1 &lt; 2 and 1 &gt;= 0) and returns the "x" entry, while index 2 fails because 2 &lt; 2
		/// is false, so the list is never indexed.
		/// </summary>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		/// <summary>
		/// Lets code holding a Primitive reach this class's static terminal table through the same
		/// range check.
		/// </summary>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Casts the new parent to Diagram, which throws InvalidCastException if it is any other
		/// node type. The copy constructor it calls has an empty body and creates no terminals, so
		/// whatever the copy holds comes from the base copy constructor.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AbsoluteValuePrimitive newPrimitive = new AbsoluteValuePrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the AbsOfXTerminal terminal.
		/// </summary>
		public Terminal AbsOfXTerminal
		{
			get
			{
				// Index 0 is the output only because the constructor creates the output terminal
				// first.
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the XTerminal terminal.
		/// </summary>
		public Terminal XTerminal
		{
			get
			{
				// Index 1 is the input, the second terminal created.
				return Terminals[1];
			}
		}
	}

	/// <summary>
	/// Node whose single input is declared as a one-dimensional Double array and whose single
	/// output is a Double, with the output in slot 0 and the array in slot 1.
	/// </summary>
	public class  AddArrayElementsPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1903;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AddArrayElementsPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			newTerminalData.Add(new TypeSpecificTerminalData("sum", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			// The input's declared type differs from the output's, so code that reads types from
			// this table sees an array at slot 1 and a scalar at slot 0.
			newTerminalData.Add(new TypeSpecificTerminalData("numeric array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
			_terminalData = newTerminalData;
			// Differs from the AbsoluteValuePrimitive call in the procedure kind, the number after
			// it and the last flag. This class only forwards these values and never reads them
			// itself.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 5, "Add Array Elements", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
		} 
		/// <summary>
		/// Creates the output and then the input, which is the order of the two list entries and of
		/// the SumTerminal and NumericArrayTerminal indices.
		/// </summary>
		private AddArrayElementsPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AddArrayElementsPrimitive(Diagram newParentDiagram, AddArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static AddArrayElementsPrimitive Create(Diagram diagram)
		{
			return new AddArrayElementsPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Only 0 and 1 are accepted; for example, -1 fails the index >= 0 half of the check.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// The cast and the empty copy constructor behave as in every class here, so a non-Diagram
		/// parent throws instead of producing a node.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AddArrayElementsPrimitive newPrimitive = new AddArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the SumTerminal terminal.
		/// </summary>
		public Terminal SumTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the NumericArrayTerminal terminal.
		/// </summary>
		public Terminal NumericArrayTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
	}

	/// <summary>
	/// Three-terminal node with a Double output at slot 0 and two Double inputs, y at slot 1 and x
	/// at slot 2.
	/// </summary>
	public class  AddPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1050;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AddPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			// Among the output entries in this file, only this one passes true as its fourth
			// Boolean argument; the class itself never reads that flag.
			newTerminalData.Add(new TypeSpecificTerminalData("x+y", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.Double));
			// Inputs are listed y before x, so slot 1 is y and slot 2 is x, and the YTerminal and
			// XTerminal properties follow that order.
			newTerminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			newTerminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			_terminalData = newTerminalData;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 0, "Add", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
		} 
		/// <summary>
		/// The three CreateTerminal calls must stay in step with the three list entries; a fourth
		/// terminal added here without a list entry would be rejected by the bound of 3 in
		/// GetStaticTypeSpecificTerminalData.
		/// </summary>
		private AddPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AddPrimitive(Diagram newParentDiagram, AddPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static AddPrimitive Create(Diagram diagram)
		{
			return new AddPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Valid indices are 0, 1 and 2; index 2 returns the "x" entry and index 3 fails the
			// index < 3 test.
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// A copy is a new AddPrimitive under the given parent, built by the base copy constructor
		/// rather than by the three CreateTerminal calls.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AddPrimitive newPrimitive = new AddPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the XPlusYTerminal terminal.
		/// </summary>
		public Terminal XPlusYTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the YTerminal terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		/// <summary>
		/// Gets the XTerminal terminal.
		/// </summary>
		public Terminal XTerminal
		{
			get
			{
				// Slot 2 is the last of the three terminals, the x input created by the third
				// CreateTerminal call.
				return Terminals[2];
			}
		}
	}

	/// <summary>
	/// Node with a Boolean output at slot 0 and a one-dimensional Boolean array input at slot 1,
	/// the same two-slot layout as AddArrayElementsPrimitive.
	/// </summary>
	public class  AndArrayElementsPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1911;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AndArrayElementsPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			newTerminalData.Add(new TypeSpecificTerminalData("logical AND", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
			newTerminalData.Add(new TypeSpecificTerminalData("Boolean array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.BooleanArray1D));
			_terminalData = newTerminalData;
			// Same argument shape as the AddArrayElementsPrimitive call, apart from the number
			// after the procedure kind, the name, the resource id and the terminal list.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 8, "And Array Elements", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
		} 
		/// <summary>
		/// Output first, then the array input, matching entries 0 and 1.
		/// </summary>
		private AndArrayElementsPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AndArrayElementsPrimitive(Diagram newParentDiagram, AndArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static AndArrayElementsPrimitive Create(Diagram diagram)
		{
			return new AndArrayElementsPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Accepts only 0 and 1, the two entries built in the static constructor.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Throws on the cast if the new parent is not a Diagram; otherwise returns a copy made by
		/// the base copy constructor.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AndArrayElementsPrimitive newPrimitive = new AndArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the LogicalANDTerminal terminal.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AND", Justification = "TODO")]
		public Terminal LogicalANDTerminal
		{
			get
			{
				// Slot 0, the Boolean output created first.
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the BooleanArrayTerminal terminal.
		/// </summary>
		public Terminal BooleanArrayTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
	}

	/// <summary>
	/// Three-terminal node laid out like AddPrimitive, with the output at slot 0, y at 1 and x at
	/// 2, all declared Boolean.
	/// </summary>
	public class  AndPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1061;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AndPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			newTerminalData.Add(new TypeSpecificTerminalData("x .and. y?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
			newTerminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
			newTerminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
			_terminalData = newTerminalData;
			// Compared with the AddPrimitive call, only the number after the procedure kind, the
			// name, the resource id and the terminal list change; the remaining numbers and flags
			// are identical.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 7, "And", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
		} 
		/// <summary>
		/// One output, then two inputs, so slots 1 and 2 hold y and x as listed.
		/// </summary>
		private AndPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AndPrimitive(Diagram newParentDiagram, AndPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static AndPrimitive Create(Diagram diagram)
		{
			return new AndPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Bound of 3 matches the three list entries; index 1 returns "y".
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Same copy path as the other classes here: cast the parent, then let the base copy
		/// constructor fill the new node.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AndPrimitive newPrimitive = new AndPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the IsXAndYTerminal terminal.
		/// </summary>
		public Terminal IsXAndYTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the YTerminal terminal.
		/// </summary>
		public Terminal YTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		/// <summary>
		/// Gets the XTerminal terminal.
		/// </summary>
		public Terminal XTerminal
		{
			get
			{
				return Terminals[2];
			}
		}
	}

	/// <summary>
	/// Five-terminal node with a String output at slot 0 and four inputs: a Boolean selector at 1,
	/// strings at 2 and 3, and another string at 4.
	/// </summary>
	public class  AppendTrueOrFalseStringPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1511;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static AppendTrueOrFalseStringPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			newTerminalData.Add(new TypeSpecificTerminalData("output string", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			newTerminalData.Add(new TypeSpecificTerminalData("selector", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
			newTerminalData.Add(new TypeSpecificTerminalData("false string", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			newTerminalData.Add(new TypeSpecificTerminalData("true string", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			// The escaped quotes keep two quote characters inside this terminal's name.
			newTerminalData.Add(new TypeSpecificTerminalData("string (\"\")", 4, -1, true, true, false, false, false, false, false, BuiltinDataType.String));
			_terminalData = newTerminalData;
			// The list passed here has five entries, matching the five CreateTerminal calls and
			// the bound of 5 in GetStaticTypeSpecificTerminalData.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 27, "Append True/False String", StaticResourceId, 5, 4, 1, 4808, 8, 0, false, _terminalData, true, false, false);
		} 
		/// <summary>
		/// Creates one output followed by four inputs in list order; reordering these calls without
		/// reordering the list would make the named properties return the wrong terminals.
		/// </summary>
		private AppendTrueOrFalseStringPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private AppendTrueOrFalseStringPrimitive(Diagram newParentDiagram, AppendTrueOrFalseStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static AppendTrueOrFalseStringPrimitive Create(Diagram diagram)
		{
			return new AppendTrueOrFalseStringPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Index 4 passes and returns the last entry, while 5 fails the index < 5 test.
			Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// A copy carries no terminals created here, because the copy constructor body is empty.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			AppendTrueOrFalseStringPrimitive newPrimitive = new AppendTrueOrFalseStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the OutputStringTerminal terminal.
		/// </summary>
		public Terminal OutputStringTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the SelectorTerminal terminal.
		/// </summary>
		public Terminal SelectorTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		/// <summary>
		/// Gets the FalseStringTerminal terminal.
		/// </summary>
		public Terminal FalseStringTerminal
		{
			get
			{
				return Terminals[2];
			}
		}
		/// <summary>
		/// Gets the TrueStringTerminal terminal.
		/// </summary>
		public Terminal TrueStringTerminal
		{
			get
			{
				return Terminals[3];
			}
		}
		/// <summary>
		/// Gets the StringTerminal terminal.
		/// </summary>
		public Terminal StringTerminal
		{
			get
			{
				// Slot 4, the fifth and last terminal created.
				return Terminals[4];
			}
		}
	}

	/// <summary>
	/// The only class in this file whose input comes first: slot 0 is the array input and slots 1
	/// to 4 are four outputs.
	/// </summary>
	public class  ArrayMaxAndMinPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1907;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static ArrayMaxAndMinPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			// Entry 0 is an input here, so the output-at-slot-0 layout of the other classes does
			// not hold; the constructor and ArrayTerminal follow this order.
			newTerminalData.Add(new TypeSpecificTerminalData("array", 0, -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
			newTerminalData.Add(new TypeSpecificTerminalData("max value", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			// The two index outputs are declared Int32, while the two value outputs are declared
			// Double.
			newTerminalData.Add(new TypeSpecificTerminalData("max index(es)", 2, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			newTerminalData.Add(new TypeSpecificTerminalData("min value", 3, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			newTerminalData.Add(new TypeSpecificTerminalData("min index(es)", 4, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			_terminalData = newTerminalData;
			// The list has five entries, matching the five CreateTerminal calls and the bound of 5
			// in the range check.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 11, "Array Max & Min", StaticResourceId, 5, 1, 4, 4808, 8, 2, false, _terminalData, true, false, false);
		} 
		/// <summary>
		/// Input first, then four outputs, matching entries 0 through 4 and the properties'
		/// indices.
		/// </summary>
		private ArrayMaxAndMinPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
		}

		//This constructor is used when deep copying a node
		private ArrayMaxAndMinPrimitive(Diagram newParentDiagram, ArrayMaxAndMinPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static ArrayMaxAndMinPrimitive Create(Diagram diagram)
		{
			return new ArrayMaxAndMinPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// For example, index 3 passes and returns the "min value" entry; any index outside
			// 0..4 fails before the list is read.
			Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Casts the parent to Diagram and hands the copying to the base copy constructor.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			ArrayMaxAndMinPrimitive newPrimitive = new ArrayMaxAndMinPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the ArrayTerminal terminal.
		/// </summary>
		public Terminal ArrayTerminal
		{
			get
			{
				// Slot 0 is the input for this class, unlike every other class in this file.
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the MaxValueTerminal terminal.
		/// </summary>
		public Terminal MaxValueTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		/// <summary>
		/// Gets the MaxIndexTerminal terminal.
		/// </summary>
		public Terminal MaxIndexTerminal
		{
			get
			{
				return Terminals[2];
			}
		}
		/// <summary>
		/// Gets the MinValueTerminal terminal.
		/// </summary>
		public Terminal MinValueTerminal
		{
			get
			{
				return Terminals[3];
			}
		}
		/// <summary>
		/// Gets the MinIndexTerminal terminal.
		/// </summary>
		public Terminal MinIndexTerminal
		{
			get
			{
				return Terminals[4];
			}
		}
	}

	/// <summary>
	/// Node with an Int32 output at slot 0 and a one-dimensional Double array input at slot 1.
	/// </summary>
	public class  ArraySizePrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1809;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static ArraySizePrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			newTerminalData.Add(new TypeSpecificTerminalData("size(s)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			newTerminalData.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
			_terminalData = newTerminalData;
			// Differs from the AddArrayElementsPrimitive call in the number after the procedure
			// kind and in the final flag, which is true here.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 9, "Array Size", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		} 
		/// <summary>
		/// Output then input, matching SizeTerminal at index 0 and ArrayTerminal at index 1.
		/// </summary>
		private ArraySizePrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private ArraySizePrimitive(Diagram newParentDiagram, ArraySizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static ArraySizePrimitive Create(Diagram diagram)
		{
			return new ArraySizePrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Accepts only 0 and 1.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Same copy path: a non-Diagram parent makes the cast throw.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			ArraySizePrimitive newPrimitive = new ArraySizePrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the SizeTerminal terminal.
		/// </summary>
		public Terminal SizeTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the ArrayTerminal terminal.
		/// </summary>
		public Terminal ArrayTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
	}

	/// <summary>
	/// Node whose slot 0 output is declared with BuiltinDataType.Void and whose slot 1 input is a
	/// one-dimensional Double array.
	/// </summary>
	public class  ArrayToClusterPrimitive : Primitive
	{
	 
		public const int StaticResourceId = 1168;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		 
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static ArrayToClusterPrimitive ()
		{ 
			List<TypeSpecificTerminalData> newTerminalData = new List<TypeSpecificTerminalData>();
			// This table declares Void as the output's type; nothing else in this class reads that
			// type.
			newTerminalData.Add(new TypeSpecificTerminalData("cluster", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Void));
			newTerminalData.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
			_terminalData = newTerminalData;
			// Uses PrimitiveProc.Miscellaneous, whereas the other array-input classes in this file
			// pass PrimitiveProc.Array.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 4, "Array To Cluster", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
		} 
		/// <summary>
		/// Output first, then the array input, in list order.
		/// </summary>
		private ArrayToClusterPrimitive(Diagram diagram)
			: base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		//This constructor is used when deep copying a node
		private ArrayToClusterPrimitive(Diagram newParentDiagram, ArrayToClusterPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{			
		} 

		public static ArrayToClusterPrimitive Create(Diagram diagram)
		{
			return new ArrayToClusterPrimitive(diagram);
		} 

		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		} 
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Accepts only 0 and 1; index 1 returns the "array" entry.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
	
		/// <summary>
		/// Returns a new ArrayToClusterPrimitive under the cast parent, filled by the base copy
		/// constructor.
		/// </summary>
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			ArrayToClusterPrimitive newPrimitive = new ArrayToClusterPrimitive((Diagram)newParentNode, this, copyInfo);
			return newPrimitive;			
		} 
		/// <summary>
		/// Gets the ClusterTerminal terminal.
		/// </summary>
		public Terminal ClusterTerminal
		{
			get
			{
				return Terminals[0];
			}
		}
		/// <summary>
		/// Gets the ArrayTerminal terminal.
		/// </summary>
		public Terminal ArrayTerminal
		{
			get
			{
				// Slot 1, the array input, created second.
				return Terminals[1];
			}
		}
	}
}
