/*
 * Heap-to-C-item save info for variables. After the base class reads its fields, a new
 * VariableSaveInfoImpl reads the variable-specific data that follows in the same stream, using
 * this object's error log, and is kept in the property. The base result is returned as it is, and
 * the variable part is read whatever that result is.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
	class VariableSaveInfoImpl_HeapToCItemSaveInfo : HeapToCItemSaveInfo
	{
		public VariableSaveInfoImpl_HeapToCItemSaveInfo(IMessageLog errorLog) 
			: base(errorLog)
		{
		}

		[ClassicSource(@"//labview/branches/2013/dev/source/variable/VariableLinkRef.h", Symbol = @"VariableSaveInfoImpl<_Super>::UnFlattenInternal")]
		public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
		{
			var result = base.Unflatten(reader, vi, referName);

			VariableSaveInfoImpl = new VariableSaveInfoImpl();
			VariableSaveInfoImpl.Unflatten(reader, vi, referName, ErrorLog);
			return result;
		}

		/// <summary>
		/// Null until Unflatten runs; each call replaces it.
		/// </summary>
		public VariableSaveInfoImpl VariableSaveInfoImpl
		{
			get;
			set;
		}
	}
}
