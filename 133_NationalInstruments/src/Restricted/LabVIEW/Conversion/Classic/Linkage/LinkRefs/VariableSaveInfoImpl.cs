/*
 * Reads the variable-specific part of a link's save info. First comes a VariableLinkerInfo, then a
 * count-prefixed list of nested typedef save infos. Each nested entry starts with four bytes, then
 * basic link fields, then one type definition that is parsed against the VI's consolidated types.
 * The nested entries are read to move the stream past them but are not stored; only
 * VariableLinkerInfo is kept.
 */
using System;

using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
	class VariableSaveInfoImpl
	{
		public VariableLinkerInfo VariableLinkerInfo 
		{
			get;
			set;
		}

		[ClassicSource(@"//labview/branches/2013/dev/source/variable/VariableLinkRef.h", Symbol = @"VariableSaveInfoImpl<_Super>::UnFlattenInternal")]
		public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName, IMessageLog errorLog)
	    {
	        // Replaced on every call, so a reused instance holds only the last record read.
	        VariableLinkerInfo = new VariableLinkerInfo();
			VariableLinkerInfo.Unflatten(reader, vi, referName, errorLog);

	        // A count of zero or less reads no nested entries, and the stream is left just after
	        // the count.
	        var numVINonHeaptoTypedefs = reader.ReadInt32();
	        if (numVINonHeaptoTypedefs > 0)
	        {
	            for (int i = 0; i < numVINonHeaptoTypedefs; i++)
	            {
	                var offset = reader.ReadBytes(4);
					// Each entry goes through its own save info so the stream moves past it; the
					// integer result and the object are both dropped.
					new NonVINonHeapToTypedefSaveInfo(errorLog).Unflatten(reader, vi, referName);
	            }
	        }
	    }

		/// <summary>
		/// VINonHeaptoTypedef save info used just by the variable linkref
		/// </summary>
		[ClassicSource(@"//labview/branches/2013/dev/source/linker/NonVINonHeapToTypedefLinkRef.cpp#1", Symbol = @"NonVINonHeapToTypedefSaveInfo")]
		class NonVINonHeapToTypedefSaveInfo : BasicLinkSaveInfo
		{
			public NonVINonHeapToTypedefSaveInfo(IMessageLog errorLog)
				: base(errorLog)
			{ }

			[ClassicSource(@"//labview/branches/2013/dev/source/linker/NonVINonHeapToTypedefLinkRef.cpp#1", Symbol = @"NonVINonHeapToTypedefSaveInfo::UnFlatten")]
			public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
			{
				int result = base.Unflatten(reader, vi, referName);

				// The type is parsed with version features built from vi.Version, against the VI's
				// consolidated types, and problems are reported to this save info's error log. The
				// base result is returned whatever the parse does.
				TypeParser.ParseOneType(reader, new VersionFeatures(vi.Version), vi.ConsolidatedTypes, ErrorLog);
				return result;
			}
		}

	}
}
