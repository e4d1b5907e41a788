using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;

namespace NationalInstruments.Conversion.Classic.Linker
{
    /// <summary>
    /// Contains the persisted state of a LabVIEW 8.0 variable.
    /// </summary>
    public class VariableLinkerInfo
    {
        /// <summary>
        /// Gets the ID for the RunTime Variable Interface that needs to be attached
        /// to a Shared Variable Node after this Linker Info (Node) is converted.
        /// </summary>
        public Guid RuntimeInterfaceId { get; private set; }

        /// <summary>
        /// Gets the CLASSIC datatype of this Variable.
        /// <b>Warning! This data type is not necessarily enforced by the data field as some behaviors permit conversions).  The data field
        /// should be the authroritive data type of the variable.  This provided in the event that the variable type needs to be enforced or the data
        /// field is loosely typed.  For example, waveforms that are stated as strings should get variables typed as Waveforms to match the
        /// modern data type for the data field.</b>
        /// </summary>
        /// <remarks>
        /// It can be one of the following things: "string", "u32", "cluster" with an older structure, or a "tdms container".
        /// </remarks>
        public BaseType DataType { get; private set; }

        /// <summary>
        /// Gets the CLASSIC Persistence DataType of this Variable.
        /// </summary>
        /// <remarks>
        /// It is often something like string-with-huge-buffer-size.
        /// </remarks>
        public BaseType PersistedDataType { get; private set; }

        /// <summary>
        /// Gets the deserialized PersistedData of this variable in a generic CLASSIC format
        /// which can be passed back to the variable at load time.
        /// </summary>
        public object PersistedData { get; private set; }

        /// <summary>
        /// Gets a list of additional strings used by other types of NIVariables.
        /// </summary>
        /// <remarks>
        /// Currently used by the NIComDataVariable to specify the ID of the progID used in the controls.
        /// </remarks>
        public IEnumerable<string> AdditionalStrings { get; private set; }

        /// <summary>
        /// Parses a LABVIEW (CLASSIC) Linked object into something more manageable.
        /// </summary>
        /// <param name="reader">A reader seeked to the point of the flaxx data which comprises the last two names of a three name reference (for example "NotifierRef").</param>
        /// <param name="vi">The containing VI (which must have been instantiated, but whispering it's name might have been deferred).</param>
        /// <param name="referName">Last name from reader.</param>
        /// <param name="errorLog">A log into which to dump errors.</param>
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkObj.cpp#3", Symbol = "VariableLinkerInfo::UnFlatten")]
        internal void Unflatten(
            Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReader reader,
            VirtualInstrumentBase vi,
            QualifiedName referName,
            IMessageLog errorLog)
        {
            // Version features come from the VI, so the type and value parsing below follows the
            // saved file's version.
            var vlx = new VersionFeatures(vi.Version);

            string uniqueID = reader.ReadLongString();
            // Guid.Parse throws FormatException on a malformed id, which stops the unflatten
            // before any type is read.
            RuntimeInterfaceId = Guid.Parse(uniqueID);

            // Read the type descriptor (DataType)
            DataType = TypeParser.ParseOneType(reader, vlx, vi.ConsolidatedTypes, errorLog);

            // Now there is the type of the data persistence itself.
            PersistedDataType = TypeParser.ParseOneType(reader, vlx, vi.ConsolidatedTypes, errorLog);

            // Now there is the actual persisted data.
            PersistedData = ValueUnflattener.UnflattenValueOfType(PersistedDataType, reader, vi.ConsolidatedTypes, vi.Host, errorLog, vi.Version);

            // Now the string array.
            int stringsCount = reader.ReadInt32();
            Collection<string> extraStrings = new Collection<string>();
            // A zero or negative count gives an empty collection. The strings are read in file
            // order.
            for (int i = 0; i < stringsCount; i++)
            {
                extraStrings.Add(reader.ReadLongString());
            }

            // AdditionalStrings is set only after everything has been read. A failure partway
            // through leaves it unset, while the earlier properties may already be filled.
            AdditionalStrings = extraStrings;
        }
    }
}
