/*
 * Base save info for external function links. After the basic link fields, it reads a heap object
 * id collection, a function name and three flags from a flattened stream. Subclasses call this
 * Unflatten first and then read their own fields, so the read order here decides where their data
 * starts.
 */
using System.Security;
using ICSharpCode.SharpZipLib.GZip;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// This class is the foundation for other LinkRefs (function, variable)
    /// to inherit from.
    /// </summary>
    [ClassicSource(@"//labview/branches/2013/dev/source/linker/linker.cpp#27", Symbol = @"ExtFuncLinkSaveInfo")]
	abstract class ExtFuncLinkSaveInfo : BasicLinkSaveInfo
	{
		/// <summary>
		/// Set only by Unflatten, which replaces any earlier collection with a newly read one; null
		/// before the first call.
		/// </summary>
		public HeapObjectIdCollection Offsets
		{
			get;
			set;
		}

		public string FunctionName
		{
			get;
			set;
		}
		
		public bool WildCarded
		{
            get;
            set;
		}

		public bool Validated
		{
			get;
            set;
		}

        /// <summary>
        /// Indicates whether this external function link is from inlining.
        /// </summary>
        public bool FromInlining
        {
            get;
            set;
        }

		protected ExtFuncLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
		{
		}

		/// <summary>
		/// Returns the base result unchanged. The reads below run whatever that result is, and
		/// their order has to follow the stream layout, because each read starts where the previous
		/// one stopped.
		/// </summary>
		public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
		{
			int result = base.Unflatten(reader, vi, referName);

			Offsets = new HeapObjectIdCollection();
			Offsets.Unflatten(reader);
			FunctionName = reader.ReadPascalString(2);
			// Any nonzero byte means true; only zero means false.
			WildCarded = reader.ReadByte() != 0;
			Validated = reader.ReadByte() != 0;
			FromInlining = reader.ReadBoolean();
			return result;
		}
	}
}
