/*
 * Holds a text item's data as read from heap tags. It covers flags, the alignment mode, the
 * string, the view rectangle, the background colour, the current font run and an ordered list of
 * font runs. Each property is bound to its tag by attributes, so the tag names, not the property
 * names, decide what is read.
 */
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	public class Text
	{
		[HeapTagName(HeapTagName.ActiveDiagram)]
		[TagDataType(TagDataType.Int32)]
		public int TextFlags { get; set; }

		[HeapTagName(HeapTagName.ActiveMarker)]
		[TagDataType(TagDataType.Int32)]
		public TextModes Mode { get; set; }

		[HeapTagName(HeapTagName.ActivePlot)]
		[TagDataType(TagDataType.String)]
		public string Value { get; set; }

		[HeapTagName(HeapTagName.ActiveThumb)]
		[TagDataType(TagDataType.Rectangle)]
		public Rectangle View { get; set; }

		[HeapTagName(HeapTagName.ActiveXScale)]
		[TagDataType(TagDataType.DColor)]
		public Color BackgroundColor { get; set; }

		[HeapTagName(HeapTagName.AlarmName)]
		[TagDataType(TagDataType.ScopedObjectNoOwner)]
		[PropertyContextHeapClass(0, typeof(TextFontRun))]
		public TextFontRun CurrentFontRun { get; set; }

		/// <summary>
		/// The list is get-only and created with the object, so it is never null and is filled by
		/// adding runs to it.
		/// </summary>
		[HeapTagName(HeapTagName.ActiveYScale)]
		[TagDataType(TagDataType.List)]
		[PropertyContextHeapClass(0, typeof(TextFontRun))]
		public List<TextFontRun> FontRuns
		{
			get;
		} = new List<TextFontRun>();

		private const int TextFontRunHeapClass = 0;
	}
}
