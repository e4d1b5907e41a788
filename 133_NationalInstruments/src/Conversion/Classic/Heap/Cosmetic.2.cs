/*
 * Declares heap object classes for scene graph, script node and simulation diagram items, each
 * tied to a class ID by its ClassID attribute and derived from an existing heap type. Their
 * properties are paired with heap tags and stored data types only through attributes, so the
 * classes hold no parsing logic. Two node classes override post-traversal to report the node
 * through NotImplemented instead of converting it.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.ScDiagram)]
	public class ScDiagram : Diagram
	{
		/// <summary>
		/// The C# property types follow the declared tag widths: Int8 maps to sbyte here and Int32
		/// to int below.
		/// </summary>
		[HeapTagName(HeapTagName.SCDiagSubType)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int8)]
		public sbyte SubType { get; set; }

		[HeapTagName(HeapTagName.SCDiagFlag)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
		public int SubFlag { get; set; }
	}

	[ClassID(ClassID.SceneGraph)]
	public class SceneGraph : DataDisplay
	{
		[HeapTagName(HeapTagName.SceneView)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special4)]
		public int SceneView { get; set; }
	}

	[ClassID(ClassID.SceneDisp)]
	public class SceneGraphDisplayPart : Cosmetic
	{
		/// <summary>
		/// This uses the same SceneView tag as SceneGraph, but here it is typed object and routed
		/// to a named special parser rather than read as an int.
		/// </summary>
		[HeapTagName(HeapTagName.SceneView)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special4)]
		[ClassicSource("//labview/branches/2013/dev/source/heapobjs/SceneSaveLoad.cpp#1", Symbol="SceneGraphLoader")]
		[SpecialParserType("SpecialParserReadAndIgnoreRecursive")]
		public object SceneView { get; set; }

		/// <summary>
		/// This tag and the next two are declared Ignored4, while SceneView above is Special4.
		/// </summary>
		[HeapTagName(HeapTagName.SceneGLContext)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Ignored4)]
		public int SceneGLContext { get; set; }

		[HeapTagName(HeapTagName.OffScreenSceneView)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Ignored4)]
		public int OffScreenSceneView { get; set; }

		[HeapTagName(HeapTagName.OffScreenGLContext)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Ignored4)]
		public int OffScreenGLContext { get; set; }
	}

	[ClassID(ClassID.ScriptNode)]
	public class ScriptNode : FormulaBox
	{
		[HeapTagName(HeapTagName.ScriptName)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
		public object ScriptName { get; set; }

		[HeapTagName(HeapTagName.SdllName)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
		public string SdllName { get; set; }

		[HeapTagName(HeapTagName.Rtdsoff)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
		public int Rtdsoff { get; set; }

		/// <summary>
		/// The override calls NotImplemented with the context, then returns an already completed
		/// task, so there is nothing to await.
		/// </summary>
		internal override System.Threading.Tasks.Task DoPostTraversalAsync(NationalInstruments.Conversion.Classic.Converters.BasicObjectConversionContext context)
		{
			NotImplemented(context);
			return NationalInstruments.Core.AsyncHelpers.CompletedTask;
		}
	}

	/// <summary>
	/// Adds no members; only the ClassID attribute sets it apart from CompanionDiagram.
	/// </summary>
	[ClassID(ClassID.SdfCompanionDiagram)]
	public class SdfCompDiagram : CompanionDiagram
	{
	}

	[ClassID(ClassID.SdfDiagram)]
	public class SdfDiagram : SimulationDiagram
	{
	}

	[ClassID(ClassID.SdfNode)]
	public class SdfNode : SimNode
	{
		/// <summary>
		/// Follows the same pattern as ScriptNode: report through NotImplemented, then return an
		/// already completed task.
		/// </summary>
		internal override System.Threading.Tasks.Task DoPostTraversalAsync(NationalInstruments.Conversion.Classic.Converters.BasicObjectConversionContext context)
		{
			NotImplemented(context);
			return NationalInstruments.Core.AsyncHelpers.CompletedTask;
		}
	}
}
