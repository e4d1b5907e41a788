/*
 * Describes one styling run of a text: where it starts, which font type it uses and its colour.
 */
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	public class TextFontRun
	{
		public TextFontRun()
		{
		}

		[HeapTagName(HeapTagName.Bary)]
		[TagDataType(TagDataType.Int32)]
		public int Offset { get; set; }

		[HeapTagName(HeapTagName.BackColor)]
		[TagDataType(TagDataType.Int32)]
		public int FontTypeID { get; set; }

		[HeapTagName(HeapTagName.Bindings)]
		[TagDataType(TagDataType.DColor)]
		public Color Color
		{
			get
			{
				// A stored Transparent colour reads back as Black, and an unset colour also reads
				// as Black because of the field's initial value.
				return (!(this._color != Color.Transparent)) ? Color.Black : this._color;
			}
			set
			{
				this._color = value;
			}
		}

		private Color _color = Color.Black;
	}
}
