/*
 * Plain holders for a font table read from a file: each entry gives a font's name, size, style and
 * metrics, and the table resolves font type IDs to entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	[ClassicSource("//labview/branches/Orion/dev/source/manager/fontmgr.cpp#29", Symbol="FTABElement")]
	public class LabVIEWFontTableElement
	{
		public String FontName { get; set; }

		public short Size { get; set; }

		public short Style { get; set; }

		public short Weight { get; set; }

		public short Height { get; set; }

		public short SmallWidth { get; set; }

		public short LargeWidth { get; set; }
	}

	[ClassicSource("//labview/branches/Orion/dev/source/manager/fontmgr.cpp#29", Symbol="FTAB")]
	public class LabVIEWFontTable
	{
		public int Flags { get; set; }

		public short NumberOfPredefinedFonts { get; set; }

		public short NumberOfFonts { get; set; }

		public IEnumerable<LabVIEWFontTableElement> Fonts { get; set; }

		/// <summary>
		/// Font type IDs count from the end of the predefined fonts: with 3 predefined fonts, ID 0
		/// is the fourth entry; an out-of-range ID makes ElementAt throw.
		/// </summary>
		public LabVIEWFontTableElement GetFontFromFontTypeID(int fontTypeID)
		{
			return Fonts.ElementAt(NumberOfPredefinedFonts + fontTypeID);
		}

		/// <summary>
		/// The first entry serves as the default; an empty list makes First throw.
		/// </summary>
		public LabVIEWFontTableElement GetDefaultFont()
		{
			return Fonts.First();
		}
	}
}
