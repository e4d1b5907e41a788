using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// A class to hold the information about a float to fixed dataset
    /// </summary>
    [DebuggerDisplay("Id {Id} {Name}: {TerminalCount} Terminals, " +
        "{CountOfDoubles} doubles, File {FileName}, {Mode} Mode")]
    public sealed class FileDataSet : BaseDataSet, INumericProfileDataSet
    {
        #region Constructors 
        /// <summary>
        /// Constructor that takes an id, a name, the file names and dataIOProvider
        /// </summary>
        /// <param name="id">The id of the dataset</param>
        /// <param name="name">The name of the dataset</param>
        /// <param name="fileName">Path to tdms file</param>
        /// <param name="recordIdFileName">Path to recordId file</param>
        /// <param name="dataIOProvider">dataIOProvider</param>
        public FileDataSet(int id, string name, string fileName, string recordIdFileName, IDataIOProvider dataIOProvider)
            : base(id, name)
        {
            Log.Assert(2054575052u, !String.IsNullOrWhiteSpace(fileName), "fileName should not be empty");
            Log.Assert(569331461u, !string.IsNullOrWhiteSpace(recordIdFileName), "recordIdFileName should not be empty");
            Log.Assert(2167094378u, dataIOProvider != null, "TDMS Data provider should never be null");

            _fileName = fileName;
            _viInstanceIdFileName = recordIdFileName;
            _constantData = new Dictionary<RecordId, NumericProfileData>();
            _constantTerminalInfos = new Dictionary<TerminalInformation, ConstantTerminalInfo>();
            _counts = new Dictionary<UInt16, Int64>();
            _hierarchyIdToVIInstanceIdMap = new Dictionary<HierarchyId, UInt16>();
            _terminalToHierarchyIdList = new Dictionary<TerminalInformation, List<HierarchyId>>();
            _recordIdToCountsMap = new Dictionary<RecordId, Int64>();
            _mirrorTerminalSequentialIdPair = new Dictionary<ushort, ushort>();
            _totalNumberOfDoubles = 0;
            _tdmsDataProvider = dataIOProvider;
        }

        /// <summary>
        /// Constructor that takes all terminal and constant values as input
        /// </summary>
        /// <param name="id">ID of the dataset.</param>
        /// <param name="name">Name of the dataset</param>
        /// <param name="fileName">Path to tdms file</param>
        /// <param name="recordIdFileName">Path to recordId file</param>
        /// <param name="terminals">Terminals of the VI</param>
        /// <param name="dataIOProvider">dataIOProvider</param>
        public FileDataSet(
            int id,
            string name,
            string fileName,
            string recordIdFileName,
            IEnumerable<FloatToFixedTerminal> terminals,
            IDataIOProvider dataIOProvider)
            : this(id, name, fileName, recordIdFileName, dataIOProvider)
        {
            foreach (var terminal in terminals)
            {
                if (terminal.IsConstantTerminal)
                {
                    AddConstantTerminal(
                        new TerminalInformation(terminal.TerminalId, terminal.TerminalName),
                        terminal.IsComplex,
                        GetValuesForConstant(terminal.DataType, terminal.Value),
                        terminal.DataType);
                    // The same values are stored both as profiled constant data and as constant
                    // info for later lookup. Info for a terminal that already exists is not
                    // replaced.
                    AddConstantTerminalInfo(terminal.TerminalId, terminal.TerminalName,
                        terminal.IsComplex, GetValuesForConstant(terminal.DataType, terminal.Value),
                        terminal.DataType, terminal.Value);
                }
                else
                {
                    AddTerminal(new TerminalInformation(terminal.TerminalId, terminal.TerminalName),
                        terminal.IsComplex, terminal.DataType);
                }
            }

            // The counts are taken from any instance id and TDMS files that already exist at the
            // given paths.
            UpdateCounts(new CancellationToken());
        }

        /// <summary>
        /// Copy constructor will copy the numericprofiling file dataset
        /// </summary>
        /// <param name="sourceDataSet">Source file dataset to be copied.</param>
        private FileDataSet(FileDataSet sourceDataSet)
            : base(sourceDataSet)
        {
            _fileName = sourceDataSet.FileName;
            _viInstanceIdFileName = sourceDataSet.VIInstancedIdFileName;
            _constantData = new Dictionary<RecordId, NumericProfileData>(sourceDataSet._constantData);
            _constantTerminalInfos =
                 new Dictionary<TerminalInformation, ConstantTerminalInfo>(sourceDataSet._constantTerminalInfos);
            _counts = new Dictionary<UInt16, Int64>(sourceDataSet._counts);
            _hierarchyIdToVIInstanceIdMap = new Dictionary<HierarchyId, UInt16>(sourceDataSet._hierarchyIdToVIInstanceIdMap);
            _terminalToHierarchyIdList =
                new Dictionary<TerminalInformation, List<HierarchyId>>(sourceDataSet._terminalToHierarchyIdList);
            _recordIdToCountsMap = new Dictionary<RecordId, Int64>(sourceDataSet._recordIdToCountsMap);
            _mirrorTerminalSequentialIdPair = new Dictionary<UInt16, UInt16>(sourceDataSet._mirrorTerminalSequentialIdPair);
            _totalNumberOfDoubles = sourceDataSet._totalNumberOfDoubles;
            _tdmsDataProvider = sourceDataSet._tdmsDataProvider;
        }
        #endregion Constructors 

        #region Misc. Helper Methods

        /// <summary>
        /// Takes the value and the data type and figures out if it should call the dataset as doubles
        /// or complex doubles.
        /// </summary>
        /// <param name="dataType">The data type of the constant.</param>
        /// <param name="value">The value of the constant.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes",
           Justification = "This is a helper method to convert, if this throws an exception it is a validation error.",
           Scope = "member", Target = "NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.FileDataSet.#GetValuesForConstant(NationalInstruments.DataTypes.ValriTor,System.Object)")]
        private static object GetValuesForConstant(ValriTor dataType, object value)
        {
            // An array is judged by its element type, so an array of complex numbers is converted
            // to ComplexDouble values and every other type to doubles.
            if ((dataType.IsArray() ? dataType.GetElementType() : dataType).IsComplex())
            {
                return NumericProfilingTransform.ConvertValue2<ComplexDouble>(value, dataType);
            }
            return NumericProfilingTransform.ConvertValue2<double>(value, dataType);
        }

        /// <summary>
        /// Figures out a new name for the dataset being created following the expected convention
        /// </summary>
        /// <param name="fileName">File name for the dataset</param>
        /// <returns>A new file name following the expected convention for NumericProfileDataSets</returns>
        private static string CreateNewFileName(string fileName)
        {
            // The trailing "_" segment is treated as a sequence number when it parses as an
            // integer. For example, "data_3" becomes "data_4", and "data" becomes "data_1".
            int appendedSequentialId = 0;
            bool tryParseResult = int.TryParse(fileName.Split('_').Last(), NumberStyles.Integer,
                                                CultureInfo.InvariantCulture.NumberFormat, out appendedSequentialId);
            List<string> splittedFileName = fileName.Split('_').ToList();

            // This file name has not always been appended with a sequential Id.
            if (!tryParseResult)
            {
                splittedFileName.Add("1");
                appendedSequentialId = 1;
            }
            else
            {
                splittedFileName[splittedFileName.Count - 1] = (++appendedSequentialId).ToString(CultureInfo.InvariantCulture);
            }

            fileName = string.Join("_", splittedFileName);
            // Instance id file names have no extension, so the existence check uses the bare name
            // for them. TDMS names are checked with the data and index extensions.
            bool nonVIInstanceFile = !fileName.Contains("_viInstanceId");
            // Up to 100 more numbers are tried. After that the last candidate is returned even if
            // a file with that name exists.
            int numIters = 0;
            while ((LongPathFile.Exists(fileName + (nonVIInstanceFile ? TdmsDatasetHelper.TdmsExtension : string.Empty))
                || LongPathFile.Exists(fileName + (nonVIInstanceFile ? TdmsDatasetHelper.TdmsIndexEntension : string.Empty)))
                && numIters < 100)
            {
                splittedFileName[splittedFileName.Count - 1] = (++appendedSequentialId).ToString(CultureInfo.InvariantCulture);
                fileName = string.Join("_", splittedFileName);
                ++numIters;
            }

            return fileName;
        }

        internal static void OpenWriteFile(string fileName)
        {
            Log.Assert(1584281651u, !string.IsNullOrWhiteSpace(fileName), "fileName must be non-empty");

            // The file is created, or emptied if it exists, and closed straight away.
            using (LongPathFile.Create(fileName))
            { }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// File name for this dataset
        /// </summary>
        private String _fileName;

        /// <summary>
        /// Maps HierarchyId to an ushort which is the index into the per-hierarchyId field in the TDMS file
        /// </summary>
        private Dictionary<HierarchyId, UInt16> _hierarchyIdToVIInstanceIdMap;

        /// <summary>
        /// File name of the VI instance id file
        /// </summary>
        private String _viInstanceIdFileName;

        /// <summary>
        /// Maps a terminal to the counts which will be used to fill in the histogram
        /// </summary>
        private Dictionary<UInt16, Int64> _counts;

        /// <summary>
        /// maps a TerminalInformation to its associated HierarchyIds
        /// </summary>
        private Dictionary<TerminalInformation, List<HierarchyId>> _terminalToHierarchyIdList;

        /// <summary>
        /// Maps RecordId to Counts of Doubles in that RecordId
        /// </summary>
        private Dictionary<RecordId, Int64> _recordIdToCountsMap;

        /// <summary>
        /// Stores the constant value with their data types
        /// </summary>
        private readonly Dictionary<TerminalInformation, ConstantTerminalInfo> _constantTerminalInfos;

        /// <summary>
        /// Stores the constants Terminal Id and the constant values
        /// </summary>
        private readonly Dictionary<RecordId, NumericProfileData> _constantData;

        /// <summary>
        /// TDMS Data IO provider
        /// </summary>
        private readonly IDataIOProvider _tdmsDataProvider;

        /// <summary>
        /// A dictionary containing pairs of terminal ids to save space. 
        /// This is mainly used for Mirror controls to store the mirrored pair of index and value.
        /// </summary>
        private Dictionary<ushort, ushort> _mirrorTerminalSequentialIdPair;

        /// <summary>
        /// The total number of doubles
        /// </summary>
        private Int64 _totalNumberOfDoubles;
        #endregion

        #region Private Methods

        /// <summary>
        /// Copy file dataset on moving new VI if user saves new VI.
        /// </summary>
        /// <param name="sourceDataSet">Source file dataset to be copied.</param>
        /// <returns></returns>
        private static INumericProfileDataSet MoveDataSet(FileDataSet sourceDataSet)
        {
            // The copy keeps the current file names and collections, while the source switches to
            // fresh names. The source therefore starts over with an empty instance id file, and
            // its recount finds no instances.
            FileDataSet newDataSet = new FileDataSet(sourceDataSet);

            String newFileName = CreateNewFileName(sourceDataSet.FileName);
            sourceDataSet._fileName = newFileName;

            // newDataSet still holds the old instance id file name here, so the new name is
            // derived from it.
            String newVIInstanceIdFileName = CreateNewFileName(newDataSet.VIInstancedIdFileName);
            sourceDataSet._viInstanceIdFileName = newVIInstanceIdFileName;

            OpenWriteFile(newVIInstanceIdFileName);
            sourceDataSet.UpdateCounts(CancellationToken.None);
            return newDataSet;
        }

        /// <summary>
        /// Copy file dataset on moving new VI if user saves new VI.
        /// </summary>
        /// <param name="sourceDataSet">Source file dataset to be copied.</param>
        /// <param name="extension">string to be appended to file name.</param>
        /// <returns>FileDataSet with new file name appended with the extension.</returns>
        private static INumericProfileDataSet CloneDataSet(FileDataSet sourceDataSet, string extension)
        {
            Log.Assert(3667095285u, !String.IsNullOrWhiteSpace(extension), "Extension when cloning a dataset must not be null");

            FileDataSet newDataSet = new FileDataSet(sourceDataSet);

            String oldFileName = newDataSet._fileName + TdmsDatasetHelper.TdmsExtension;
            String oldIndexFileName = newDataSet._fileName + TdmsDatasetHelper.TdmsIndexEntension;

            newDataSet._fileName = newDataSet._fileName + extension;
            newDataSet._viInstanceIdFileName = newDataSet._viInstanceIdFileName + extension;

            // The index file is copied only when the main TDMS file exists.
            if (LongPathFile.Exists(oldFileName))
            {
                String newFileName = newDataSet._fileName + TdmsDatasetHelper.TdmsExtension;
                LongPathFile.Copy(oldFileName, newFileName, true);
                if (LongPathFile.Exists(oldIndexFileName))
                {
                    newFileName = newDataSet._fileName + TdmsDatasetHelper.TdmsIndexEntension;
                    LongPathFile.Copy(oldIndexFileName, newFileName, true);
                }
            }

            if (LongPathFile.Exists(sourceDataSet._viInstanceIdFileName))
            {
                LongPathFile.Copy(sourceDataSet._viInstanceIdFileName, newDataSet._viInstanceIdFileName, true);
            }

            // Only the source is recounted. The clone keeps the counts copied from the source
            // before that recount.
            sourceDataSet.UpdateCounts(CancellationToken.None);
            return newDataSet;
        }


        /// <summary>
        /// Modifies the HierarchyIds in the HierarchyIdToVIInstanceIdMap
        /// dictionary and recalculates the counts with the new
        /// HierarchyIds. This should be called when the VI to which this file dataset
        /// belongs is renamed 
        /// </summary>
        /// <param name="oldVIName">Old name of the VI which contains this File dataset.</param>
        /// <param name="newVIName">The new name of the VI which contains this File dataset.</param>
        private void UpdateFileDataSetForRenaming(string oldVIName, string newVIName)
        {
            // we need to UpdateCounts before we change the HIDs because this function
            // also builds the HierarchyIdToVIInstanceIdMap dictionary
            UpdateCounts(CancellationToken.None);
            Dictionary<HierarchyId, UInt16> updatedHierarchyIdToVIInstanceIdMap = new Dictionary<HierarchyId, ushort>();
            foreach (KeyValuePair<HierarchyId, UInt16> hierarchyIdToVIInstanceIdPair in _hierarchyIdToVIInstanceIdMap)
            {
                // Only the hierarchy id keys are rewritten. The instance ids, and so the TDMS
                // record ids, stay the same. If two renamed keys become equal, Add throws.
                updatedHierarchyIdToVIInstanceIdMap.Add(new HierarchyId(
                        ReplaceSubstringInHierarchyId(hierarchyIdToVIInstanceIdPair.Key.HierarchyIds, oldVIName, newVIName)),
                        hierarchyIdToVIInstanceIdPair.Value);
            }

            _hierarchyIdToVIInstanceIdMap = updatedHierarchyIdToVIInstanceIdMap;
            // The rewritten map is saved so that the next UpdateCounts, which rereads the file,
            // sees the new hierarchy ids.
            WriteVIInstanceIdFile(_viInstanceIdFileName, _hierarchyIdToVIInstanceIdMap);

            UpdateCounts(CancellationToken.None);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Method used to dispose of the NumericProfileDataSet
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The file name of the dataset
        /// </summary>
        public String FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// The file name containing entries from file format with viInstacnceId.
        /// </summary>
        public String VIInstancedIdFileName
        {
            get
            {
                return _viInstanceIdFileName;
            }
        }

        /// <summary>
        /// The number of VI instances this dataset represents
        /// </summary>
        public Int32 NumberOfVIInstance
        {
            get
            {
                return _hierarchyIdToVIInstanceIdMap.Count;
            }
        }

        /// <summary>
        /// Updates the counts for the file dataset
        /// </summary>
        private void UpdateCounts(CancellationToken cancellationToken)
        {
            // The map is rebuilt from the instance id file on every call. When the file repeats a
            // hierarchy id, the first instance id read for it is kept and later ones are ignored.
            _hierarchyIdToVIInstanceIdMap.Clear();
            foreach (var recordInstanceIdToHierarchyIdPair
                in ReadVIInstanceIdFile(_viInstanceIdFileName, cancellationToken))
            {
                if (!_hierarchyIdToVIInstanceIdMap.ContainsKey(recordInstanceIdToHierarchyIdPair.Value))
                {
                    _hierarchyIdToVIInstanceIdMap.Add(recordInstanceIdToHierarchyIdPair.Value, recordInstanceIdToHierarchyIdPair.Key);
                }
            }

            // Every instance and terminal pair is seeded with zero. That way CountFor(terminal,
            // hierarchyId) finds an entry even when the TDMS file holds no data for it.
            Dictionary<RecordId, Int64> recordIdToCountsMap
                = new Dictionary<RecordId, Int64>(_hierarchyIdToVIInstanceIdMap.Count * TerminalSequentialIds.Count());
            foreach (ushort recordInstanceId in _hierarchyIdToVIInstanceIdMap.Values)
            {
                foreach (ushort terminalSequentialId in TerminalSequentialIds)
                {
                    recordIdToCountsMap[new RecordId(recordInstanceId, terminalSequentialId)] = 0;
                }
            }

            // Counts in the TDMS file for records that are not in the seeded map, such as
            // instances missing from the instance id file, are dropped.
            foreach (Tuple<RecordId, UInt64> recordIdToCount
                in TdmsDatasetHelper.GetTdmsRecordIdCounts(_tdmsDataProvider, _fileName, cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();
                RecordId recordId = recordIdToCount.Item1;
                if (recordIdToCountsMap.ContainsKey(recordId))
                {
                    recordIdToCountsMap[recordId] = (Int64)recordIdToCount.Item2;
                }
            }

            // The new map is published before the per-terminal pass, because that pass enumerates
            // _recordIdToCountsMap.Keys.
            _recordIdToCountsMap = recordIdToCountsMap;
            Int64 totalDoubles = 0;
            var counts = new Dictionary<UInt16, Int64>(TerminalCount);
            // Only the terminals present in Terminals get a hierarchy list, so
            // GetHierarchyIdListFromTerminal throws for any other terminal.
            _terminalToHierarchyIdList.Clear();
            foreach (TerminalInformation terminal in Terminals)
            {
                cancellationToken.ThrowIfCancellationRequested();
                Int64 count = 0;
                var terminalSequentialId = GetTerminalSequentialId(terminal);
                bool isComplex = IsComplex(terminalSequentialId);
                bool isConstant = IsConstant(terminalSequentialId);
                var hierarchyIdList = new List<HierarchyId>();
                if (isConstant)
                {
                    // Constants are kept in memory under instance id 0 and are never read from the
                    // TDMS file.
                    count = _constantData[new RecordId(0, terminalSequentialId)].Count;
                }
                else if (isComplex)
                {
                    foreach (RecordId recordId in _recordIdToCountsMap.Keys.Where(id => id.TerminalSequentialId == terminalSequentialId))
                    {
                        // Only instances with recorded data add their hierarchy id to the
                        // terminal's list.
                        if (recordIdToCountsMap[recordId] != 0)
                        {
                            // A complex record stores the real and imaginary parts as separate
                            // doubles, so the value count is half the double count. For example,
                            // 10 stored doubles give 5 values. Integer division drops an odd
                            // remainder.
                            count += recordIdToCountsMap[recordId] / 2;
                            hierarchyIdList.Add(GetHierarchyId(recordId.VIInstanceSequentialId));
                        }
                    }
                }
                else
                {
                    foreach (RecordId recordId in _recordIdToCountsMap.Keys.Where(id => id.TerminalSequentialId == terminalSequentialId))
                    {
                        if (recordIdToCountsMap[recordId] != 0)
                        {
                            count += recordIdToCountsMap[recordId];
                            hierarchyIdList.Add(GetHierarchyId(recordId.VIInstanceSequentialId));
                        }
                    }
                }
                counts[terminalSequentialId] = count;
                // The total counts doubles, so a complex count is doubled back. For example, 5
                // complex values add 10.
                totalDoubles += isComplex ? 2 * count : count;
                _terminalToHierarchyIdList.Add(terminal, hierarchyIdList);
            }

            // _counts and _totalNumberOfDoubles are replaced only after the whole pass. A
            // cancellation before this point leaves them as they were, although
            // _recordIdToCountsMap and the hierarchy lists have already changed.
            cancellationToken.ThrowIfCancellationRequested();
            _counts = counts;
            _totalNumberOfDoubles = totalDoubles;
        }

        /// <summary>
        /// Returns true if the file dataset contains a hierarchyId
        /// </summary>
        /// <param name="hierarchyId">The hierarchyId to check.</param>
        public bool Contains(HierarchyId hierarchyId)
        {
            return _hierarchyIdToVIInstanceIdMap.ContainsKey(hierarchyId);
        }

        /// <summary>
        /// Returns the instance Id for a VI with a given hierarchyId
        /// </summary>
        public UInt16 GetInstanceId(HierarchyId hierarchyId)
        {
            return _hierarchyIdToVIInstanceIdMap[hierarchyId];
        }

        /// <summary>
        /// Gets the HID associated with the Instance id.
        /// </summary>
        private HierarchyId GetHierarchyId(ushort instanceId)
        {
            // When no instance has this id, FirstOrDefault returns the default HierarchyId key.
            return _hierarchyIdToVIInstanceIdMap.FirstOrDefault(x => x.Value == instanceId).Key;
        }

        /// <summary>
        /// Returns the list of hierarchyIds belonging to a certain terminal
        /// </summary>
        /// <param name="terminal">The terminal whose list of hierarchyIds to return</param>
        /// <returns></returns>
        public IEnumerable<HierarchyId> GetHierarchyIdListFromTerminal(TerminalInformation terminal)
        {
            return _terminalToHierarchyIdList[terminal];
        }

        #region Private Helper Methods
        /// <summary>
        /// Replaces a substring in each element of a collection wherever it occurs. 
        /// </summary>
        /// <param name="hierarchyIds">The HierarchyIds to be modified</param>
        /// <param name="oldString">The string to be replaced in the HierarchyIds</param>
        /// <param name="newString">The new string to be substituted for oldString</param>
        /// <returns>The modified HierarchyIds with replaced substrings</returns>
        private IEnumerable<IEnumerable<byte>> ReplaceSubstringInHierarchyId(
            IEnumerable<IEnumerable<byte>> hierarchyIds,
            string oldString,
            string newString)
        {
            List<IEnumerable<byte>> enumerableHierarchyIds = hierarchyIds.ToList();
            List<List<byte>> updatedHIDs = new List<List<byte>>(enumerableHierarchyIds.Count);
            foreach (IEnumerable<byte> hid in enumerableHierarchyIds)
            {
                // The bytes are decoded and re-encoded with the system default encoding. The
                // replacement works only when the bytes were written in that same encoding.
                string hidString = System.Text.Encoding.Default.GetString(hid.ToArray());
                hidString = hidString.Replace(oldString, newString);
                updatedHIDs.Add(System.Text.Encoding.Default.GetBytes(hidString).ToList());
            }
            return updatedHIDs;
        }

        /// <summary>
        /// Writes the viinstanceid file from the recordIdToHierarchyIdPairs dictionary
        /// </summary>
        private static void WriteVIInstanceIdFile(string fileName, Dictionary<HierarchyId, UInt16> hierarchyIdToVIInstanceIdMap)
        {
            // Recreating an existing file empties it first. Otherwise bytes left over from a
            // longer earlier version could remain past the new end and be read back as extra
            // records.
            if (LongPathFile.Exists(fileName))
            {
                OpenWriteFile(fileName);
            }

            FileStream file = null;
            BinaryWriter writer = null;
            try
            {
                file = LongPathFile.OpenWrite(fileName);
                writer = new BinaryWriter(file);
                //// Ownership is inherited 
                file = null;
                foreach (var recordIdToHierarchyIdPair in hierarchyIdToVIInstanceIdMap)
                {
                    // The record layout must stay in step with ReadVIInstanceIdFile: an Int32 id,
                    // an Int32 level count, and then a length and the bytes for each level.
                    writer.Write((int)recordIdToHierarchyIdPair.Value);
                    int numHierarchyLevels = recordIdToHierarchyIdPair.Key.HierarchyIds.Count();
                    writer.Write(numHierarchyLevels);
                    foreach (var levelHierarchyIdPair in recordIdToHierarchyIdPair.Key.HierarchyIds)
                    {
                        var hierarchyIdBytes = levelHierarchyIdPair.ToArray();
                        int hierarchyIdSizeInBytes = hierarchyIdBytes.Length;
                        writer.Write(hierarchyIdSizeInBytes);
                        writer.Write(hierarchyIdBytes);
                    }
                }
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }

                if (file != null)
                {
                    file.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the vi instance id file and returns a dictionary from veinstanceid to hierarchyId.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
        Justification = "We need the file to stay open until the item is enumerated, hence using isn't appropriate",
        Scope = "member", Target = "NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.FileDataSet.#ReadVIInstanceIdFile(System.String,System.Threading.CancellationToken)")]
        private static IEnumerable<KeyValuePair<UInt16, HierarchyId>> ReadVIInstanceIdFile(string fileName, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!LongPathFile.Exists(fileName))
            {
                yield break;
            }

            FileStream file = null;
            BinaryReader reader = null;
            // The file holds records back to back. Each record is an Int32 instance id, an Int32
            // count of hierarchy levels, and then, for each level, an Int32 byte length followed
            // by that many bytes. This must match WriteVIInstanceIdFile exactly.
            try
            {
                file = LongPathFile.OpenRead(fileName);
                reader = new BinaryReader(file);
                //// Ownership has been transferred
                file = null;
                cancellationToken.ThrowIfCancellationRequested();
                // pos counts the bytes consumed so the loop stops at the end of the file. For
                // example, a record with one 6-byte level takes 4 + 4 + 4 + 6 = 18 bytes.
                long pos = 0;
                long fileSize = reader.BaseStream.Length;
                while (pos < fileSize)
                {
                    // The id is written as an Int32 but kept as a UInt16. Only the low 16 bits
                    // survive, so an id above 65535 would wrap.
                    UInt16 recordInstanceId = (ushort)reader.ReadInt32();
                    pos += 4;
                    int numHierarchyIds = reader.ReadInt32();
                    pos += 4;
                    List<byte[]> hierarchyIds = new List<byte[]>(numHierarchyIds);
                    for (int i = 0; i < numHierarchyIds; ++i)
                    {
                        int hierarchyIdSizeInBytes = reader.ReadInt32();
                        pos += 4;
                        byte[] hierarchyId = reader.ReadBytes(hierarchyIdSizeInBytes);
                        hierarchyIds.Add(hierarchyId);
                        pos += hierarchyIdSizeInBytes;
                    }

                    // The file stays open until the caller finishes enumerating, because of yield.
                    // A caller that stops early still closes it through the finally block.
                    yield return new KeyValuePair<ushort, HierarchyId>(recordInstanceId, new HierarchyId(hierarchyIds));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }

                if (file != null)
                {
                    file.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// Enumerates all data in the TDMS dataset one group at a time.
        /// </summary>
        /// <returns>A sequence of all data in the TDMS dataset, one group at a time.</returns>
        public IEnumerable<IGroupedDatum> EnumerateByGroup(CancellationToken cancellationToken)
        {
            // Constants come first, then all TDMS groups. Passing null keeps the constants call
            // from reading the TDMS file a second time.
            return EnumerateConstantsByGroup(null).Concat(ReadTdmsByGroup(_fileName, RecordId.EmptyId, cancellationToken));
        }

        /// <summary>
        /// Returns all of the constant values in a file dataset grouped by their individual terminals
        /// </summary>
        /// <param name="terminal">The terminal the constants belong to. If this is null, all constants will be returned</param>
        /// <returns>Sequence of doubles representing the constants of a terminal</returns>
        public IEnumerable<IGroupedDatum> EnumerateConstantsByGroup(TerminalInformation? terminal)
        {
            // A specific terminal yields its constants and then its TDMS groups. Null yields the
            // constants of all terminals and no TDMS data.
            if (terminal.HasValue)
            {
                UInt16 terminalId = GetTerminalSequentialId(terminal.Value);
                foreach (RecordId recordId in _constantData.Keys.Where(d => d.TerminalSequentialId == terminalId).ToArray()) // .ToArray(); used to protect from modification
                {
                    List<double> data = new List<double>();

                    NumericProfileData constantData = _constantData[recordId];
                    if (constantData.Real != null)
                    {
                        data.AddRange(constantData.Real);
                    }

                    if (constantData.Imag != null)
                    {
                        data.AddRange(constantData.Imag);
                    }

                    // Each constant value gets a zero entry in the int array, one per double. The
                    // real parts come first, followed by the imaginary parts.
                    yield return new InMemoryGroupedDatum(recordId, new int[data.Count], data.ToArray());
                }
            }
            else
            {
                // If no terminal specified, return all constants with their terminals
                foreach (RecordId recordId in _constantData.Keys.ToArray()) // .ToArray(); used to protect from modification
                {
                    List<double> data = new List<double>();

                    NumericProfileData constantData = _constantData[recordId];
                    if (constantData.Real != null)
                    {
                        data.AddRange(constantData.Real);
                    }

                    if (constantData.Imag != null)
                    {
                        data.AddRange(constantData.Imag);
                    }

                    yield return new InMemoryGroupedDatum(recordId, new int[data.Count], data.ToArray());
                }
            }

            if (terminal.HasValue)
            {
                Func<RecordId, bool> recordPredicate = recordId => recordId.TerminalSequentialId == GetTerminalSequentialId(terminal.Value);
                foreach (IGroupedDatum datum in ReadTdmsByGroup(_fileName, RecordId.EmptyId, CancellationToken.None, recordPredicate))
                {
                    yield return datum;
                }
            }
        }

        /// <summary>
        /// Reads a TDMS file and enumerates all groups (i.e. all terminals for all VIs) in the TDMS file.
        /// </summary>
        /// <param name="fileName">The path of the TDMS file to read.</param>
        /// <param name="recordId">Record id to read data for.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="recordPredicate">Predicate to exclude record from enumeration.</param>
        /// <returns>The sequence of groups located in the TDMS file, one group at a time.</returns>
        [SuppressMessage("Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Session is getting enumerated.")]
        private IEnumerable<IGroupedDatum> ReadTdmsByGroup(
            string fileName, RecordId recordId, CancellationToken cancellationToken, Func<RecordId, bool> recordPredicate = null)
        {
            Log.Assert(2463853669u, _tdmsDataProvider != null, "No tdms provider found");
            Log.Assert(1716978919u, !string.IsNullOrWhiteSpace(fileName), "Empty string specified for tdms file");
            string tdmsFileName = fileName + TdmsDatasetHelper.TdmsExtension;
            if (!LongPathFile.Exists(tdmsFileName))
            {
                yield break;
            }

            using (IDataIOSession session = TdmsDatasetHelper.CreateSession(tdmsFileName, _tdmsDataProvider))
            {
                if (session == null)
                {
                    yield break;
                }

                var groups = _tdmsDataProvider.GetGroups(session);
                if (groups == null)
                {
                    yield break;
                }

                // Read specified group if present, enumerate all group in session otherwise
                IEnumerable<string> groupsEnumerable;
                // EmptyId means every group is read, narrowed by recordPredicate when one is
                // given. Any other id reads just that group, or nothing when it is absent.
                if (recordId == RecordId.EmptyId)
                {
                    groupsEnumerable = groups;
                    if (recordPredicate != null)
                    {
                        groupsEnumerable = groupsEnumerable.Where(g => recordPredicate(new RecordId(g)));
                    }
                }
                else
                {
                    string groupName = recordId.ToString();
                    if (!groups.Any(name => string.Equals(name, groupName, StringComparison.InvariantCulture)))
                    {
                        yield break;
                    }

                    groupsEnumerable = new[] { groupName };
                }

                foreach (string groupName in groupsEnumerable)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    RecordId currentGroupId = new RecordId(groupName);
                    yield return new TdmsGroupedDatum(currentGroupId, tdmsFileName, _tdmsDataProvider);
                    // A mirrored terminal yields the same TDMS group a second time. In that copy
                    // the terminal id is swapped for its partner while the instance id is kept, so
                    // the data is stored once and reported for both terminals.
                    if (!_mirrorTerminalSequentialIdPair.IsEmpty())
                    {
                        UInt16 terminalId = currentGroupId.TerminalSequentialId;
                        if (_mirrorTerminalSequentialIdPair.ContainsKey(terminalId))
                        {
                            yield return new TdmsGroupedDatum(
                                currentGroupId, tdmsFileName, _tdmsDataProvider,
                                x =>
                                {
                                    var vIInstanceSequentialId = x.VIInstanceSequentialId;
                                    var terminalSequentialId = _mirrorTerminalSequentialIdPair[terminalId];
                                    var newRecordId = new RecordId(vIInstanceSequentialId, terminalSequentialId);
                                    return newRecordId;
                                });

                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Mode property. Is always FileWrite.
        /// </summary>
        /// <level2 >Numeric</level2 >
        /// <doc >Mode property. Is always FileWrite.</doc >
        public NumericProfilingMode Mode
        {
            get
            {
                return NumericProfilingMode.FileWrite;
            }
        }

        /// <summary>
        /// Whether or not this dataset is ready for data collection.
        /// </summary>
        /// <level2>Numeric</level2>
        /// <doc>Whether or not the dataset is ready for data collection.</doc>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300",
            Justification = "Interop with dll.",
            Scope = "member",
            Target =
           "FileDataSet.#IsReadyForDataCollection")]
        public bool IsReadyForDataCollection
        {
            get
            {
                return NumericProfilingDLL.IsInitialized;
            }
        }


        /// <summary>
        /// Performs the initialization that needs to be done before the dataset is used.
        /// </summary>
        /// <level2>Numeric</level2>
        /// <doc>Performs the initialization that needs to be done before the dataset is used.</doc>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "NumericProfilingDataSet is internal only.",
            Scope = "member",
            Target =
            "NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.NumericProfilingDataSet" +
            ".#InitializeBeforeRun()")]
        public void InitializeBeforeRun()
        {
            // InitializeBeforeRun may only be called during a run, when a current session exists.
            Contract.Requires(SessionFramework.Session.GetCurrentSession() != null, "This may only be called during run.");

            NumericProfilingDLL.InitializeBeforeRun(
                    Mode,
                    Id,
                    TerminalCount,
                    _fileName,
                    _viInstanceIdFileName);
        }

        /// <summary>
        /// Finalizes and merges the profiling data when a VI is finished executing.
        /// </summary>
        public void FinalizeAfterRun(CancellationToken cancellationToken)
        {
            Contract.Requires(SessionFramework.Session.GetCurrentSession() != null,
                              "This may only be called during run.");

            NumericProfilingDLL.FinalizeAfterRun(Mode, Id);

            // The counts are refreshed from the files written during the run.
            UpdateCounts(cancellationToken);
        }

        /// <summary>
        /// Add a new profiling terminal
        /// </summary>
        /// <param name="nodeId">The node id of the terminal to profile</param>
        /// <param name="terminalName">The name of the terminal</param>
        /// <param name="isComplex">Whether or not the terminal is complex.</param>
        /// <param name="dataType">The data type of the terminal.</param>
        /// <returns>The sequential id of the now profiling terminal</returns>
        public UInt16 AddTerminal(ContentId nodeId, string terminalName, bool isComplex, ValriTor dataType)
        {
            return AddTerminal(new TerminalInformation(nodeId, terminalName), isComplex, dataType);
        }

        /// <summary>
        /// Add a new profiling terminal
        /// </summary>
        /// <param name="terminalInformation">Terminal information containing nodeid and name</param>
        /// <param name="isComplex">Whether or not the terminal is complex</param>
        /// <param name="dataType">The data type of the terminal.</param>
        /// <returns>The sequential id of the now profiling terminal</returns>
        public UInt16 AddTerminal(TerminalInformation terminalInformation, bool isComplex, ValriTor dataType)
        {
            UInt16 id = base.AddTerminal(terminalInformation, isComplex, false, dataType);
            _counts.Add(id, 0);
            return id;
        }

        /// <summary>
        /// Method used to record mirror terminal pairs on file dataset.
        /// </summary>
        /// <param name="terminalSequentialId1">Terminal sequential Id 1.</param>
        /// <param name="terminalSequentialId2">Terminal sequential Id 2.</param>
        public void AddMirrorPair(ushort terminalSequentialId1, ushort terminalSequentialId2)
        {
            // Pairs are stored in both directions. An id that is already paired keeps its first
            // partner.
            if (!_mirrorTerminalSequentialIdPair.ContainsKey(terminalSequentialId1))
            {
                _mirrorTerminalSequentialIdPair.Add(terminalSequentialId1, terminalSequentialId2);
            }

            if (!_mirrorTerminalSequentialIdPair.ContainsKey(terminalSequentialId2))
            {
                _mirrorTerminalSequentialIdPair.Add(terminalSequentialId2, terminalSequentialId1);
            }
        }

        /// <summary>
        /// Method used to save the constant value to the constant terminal info dictionary
        /// </summary>
        /// <param name="nodeId">Node ID of the Constant Node</param>
        /// <param name="terminalName">Parameter Name of the Constant Node</param>
        /// <param name="isComplex">If the constant value has the real and imaginary value</param>
        /// <param name="values">Constant value</param>
        /// <param name="dataType">ValriTor of the Constant Value</param>
        /// <param name="constantValue">Real value of the constant</param>
        public void AddConstantTerminalInfo(
            ContentId nodeId,
            string terminalName,
            bool isComplex,
            object values,
            ValriTor dataType,
            object constantValue)
        {
            var terminalInformation = new TerminalInformation(nodeId, terminalName);
            if (!_constantTerminalInfos.ContainsKey(terminalInformation))
            {
                _constantTerminalInfos.Add(terminalInformation, new ConstantTerminalInfo(nodeId, terminalName, dataType, isComplex, constantValue));
            }
        }

        /// <summary>
        /// Add a new profiling constant terminal and the constant value
        /// </summary>
        /// <param name="nodeId">The node id of the constant node</param>
        /// <param name="terminalName">The terminal name</param>
        /// <param name="isComplex">Is the terminal complex</param>
        /// <param name="values">The constant value</param>
        /// <param name="dataType">The data type of the terminal</param>
        /// <returns>The sequential id of the profiling constant</returns>
        public UInt16 AddConstantTerminal(ContentId nodeId, string terminalName, bool isComplex, object values, ValriTor dataType)
        {
            return AddConstantTerminal(new TerminalInformation(nodeId, terminalName), isComplex, values, dataType);
        }

        /// <summary>
        /// Add a new profiling constant terminal and the constant value
        /// </summary>
        /// <param name="terminalInformation">The terminal information containing node id and name of the terminal</param>
        /// <param name="isComplex">Is the terminal complex</param>
        /// <param name="values">The constant value</param>
        /// <param name="dataType">The data type of the terminal</param>
        /// <returns>The sequential id of the profiling constant</returns>
        public UInt16 AddConstantTerminal(TerminalInformation terminalInformation, bool isComplex, object values, ValriTor dataType)
        {
            // A terminal that has already been added returns its existing id, and the new values
            // are ignored.
            if (Contains(terminalInformation))
            {
                return GetTerminalSequentialId(terminalInformation);
            }

            var data = NumericProfileData.Create();
            // Complex input must be ComplexDouble values and real input must be doubles.
            // GetValuesForConstant produces these types.
            if (isComplex)
            {
                var complexValues = values as IEnumerable<ComplexDouble>;
                Contract.Assert((complexValues != null));
                if (complexValues == null)
                {
                    throw new ArgumentException("Unexpected type for complex values", nameof(values));
                }

                foreach (var value in complexValues)
                {
                    data.Real.Add(value.Real);
                    data.Imag.Add(value.Imaginary);
                }
            }
            else
            {
                var realValues = values as IEnumerable<double>;
                Contract.Assert((realValues != null));
                if (realValues == null)
                {
                    throw new ArgumentException("Unexpected type for real values", nameof(values));
                }

                foreach (var value in realValues)
                {
                    data.Real.Add(value);
                }
            }

            UInt16 id = AddTerminal(terminalInformation, isComplex, true, dataType);
            // Constants use instance id 0, which UpdateCounts and ClearData rely on when they look
            // them up.
            _constantData.Add(new RecordId(0, id), data);
            _counts.Add(id, data.Count);
            // Complex constants count two doubles per value, matching UpdateCounts.
            _totalNumberOfDoubles += isComplex ? 2 * data.Count : data.Count;
            return id;
        }

        /// <summary>
        /// Method used to get the constant terminal information from the dictionary
        /// </summary>
        /// <param name="terminalInformation">Terminal Informaiton containing Block Diagarm NodeID and terminal name</param>
        /// <returns>Constant Terminal information containing all the constant value, type, name and complex information</returns>
        public ConstantTerminalInfo GetConstantTerminalInfo(TerminalInformation terminalInformation)
        {
            if (_constantTerminalInfos.ContainsKey(terminalInformation))
            {
                return _constantTerminalInfos[terminalInformation];
            }

            return null;
        }

        /// <summary>
        /// If this file dataset contains data
        /// </summary>
        public bool HasData
        {
            get
            {
                // Both conditions must hold, so terminals without data, or data without terminals,
                // report false.
                return TerminalCount > 0 && _totalNumberOfDoubles > 0;
            }
        }

        /// <summary>
        /// The total number of doubles in this dataset
        /// </summary>
        public Int64 CountOfDoubles
        {
            get
            {
                return _totalNumberOfDoubles;
            }
        }

        /// <summary>
        /// the number of constant data 
        /// </summary>
        public Int32 ConstantCount
        {
            get { return _constantData.Count; }
        }

        /// <summary>
        /// The number of doubles for a terminal. The terminal is identified via it's profiling ID
        /// </summary>
        public override Int64 CountFor(UInt16 terminalSequentialId)
        {
            return _counts[terminalSequentialId];
        }

        /// <summary>
        /// Throws when the hierarchy id is unknown, or when the terminal is missing from the counts
        /// built by the last UpdateCounts.
        /// </summary>
        public Int64 CountFor(TerminalInformation terminal, HierarchyId hierarchyId)
        {
            UInt16 terminalId = GetTerminalSequentialId(terminal);
            UInt16 instanceId = GetInstanceId(hierarchyId);
            RecordId recordId = new RecordId(instanceId, terminalId);
            return _recordIdToCountsMap[recordId];
        }

        /// <summary>
        /// Gets the data for a specific terminal/hierarchyId, one group at a time.
        /// </summary>
        /// <param name="terminal">Terminal information</param>
        /// <param name="hierarchyId">HierarchyId</param>
        /// <returns>Grouped data for the given terminal and hierarchy ID</returns>
        public IEnumerable<IGroupedDatum> EnumerateByGroup(TerminalInformation terminal, HierarchyId hierarchyId, CancellationToken cancellationToken)
        {
            var terminalId = GetTerminalSequentialId(terminal);
            var instanceId = GetInstanceId(hierarchyId);
            var recordId = new RecordId(instanceId, terminalId);
            return ReadTdmsByGroup(_fileName, recordId, cancellationToken);
        }

        /// <summary>
        /// Clears the data in the data structures of the dataset
        /// </summary>
        /// <param name="clearConstantData">
        /// True to clear constant data at obtained during compilation
        /// </param>
        public void ClearData(bool clearConstantData)
        {
            if (clearConstantData)
            {
                foreach (UInt16 terminalSequentialId in TerminalSequentialIds)
                {
                    if (IsConstant(terminalSequentialId))
                    {
                        // Constants are emptied but kept as entries, so the UpdateCounts below
                        // still finds each one and counts it as 0.
                        _constantData[new RecordId(0, terminalSequentialId)] = NumericProfileData.Create();
                    }
                }
            }

            string fileName = _fileName + TdmsDatasetHelper.TdmsExtension;
            string indexFileName = _fileName + TdmsDatasetHelper.TdmsIndexEntension;

            // A locked file is left in place. The recount below then still reflects whatever data
            // stays on disk.
            try
            {
                if (LongPathFile.Exists(_viInstanceIdFileName))
                {
                    OpenWriteFile(_viInstanceIdFileName);
                }

                if (LongPathFile.Exists(fileName))
                {
                    LongPathFile.Delete(fileName);
                }

                if (LongPathFile.Exists(indexFileName))
                {
                    LongPathFile.Delete(indexFileName);
                }
            }
            catch (IOException)
            {
                // File is locked, ignore
            }

            UpdateCounts(CancellationToken.None);
        }

        /// <summary>
        /// Clear the dataset
        /// </summary>
        public override void Clear()
        {
            // Unlike ClearData, the TDMS files are not deleted here. Only the instance id file is
            // emptied.
            base.Clear();
            _constantData.Clear();

            if (LongPathFile.Exists(_viInstanceIdFileName))
            {
                OpenWriteFile(_viInstanceIdFileName);
            }

            _counts.Clear();
            _totalNumberOfDoubles = 0;
            _constantTerminalInfos.Clear();
            _recordIdToCountsMap.Clear();
            _hierarchyIdToVIInstanceIdMap.Clear();
            _terminalToHierarchyIdList.Clear();
            _mirrorTerminalSequentialIdPair.Clear();
        }

        /// <summary>
        /// Moves the dataset to new file names.
        /// </summary>
        /// <returns></returns>
        public INumericProfileDataSet Move()
        {
            return MoveDataSet(this);
        }

        /// <summary>
        /// Copies the dataset to file names appended with the extension.
        /// </summary>
        public INumericProfileDataSet Copy(string nameExtension)
        {
            return CloneDataSet(this, nameExtension);
        }

        /// <summary>
        /// Copy the TDMS files to a new name, appending a sequential id if that name is already taken
        /// </summary>
        /// <param name="newFileName">File Name</param>
        /// <param name="oldVIName">Old VI Name</param>
        /// <param name="newVIName">New VI Name</param>
        public void RenameFile(string newFileName, string oldVIName, string newVIName)
        {
            // When the target name is taken, a numbered variant is used. Existing files are never
            // overwritten, because Copy is called without overwrite.
            String newVIInstanceIdFileName = newFileName + LocalizationHelpers.NotLocalized("_viInstanceId");
            if (LongPathFile.Exists(newVIInstanceIdFileName))
            {
                newVIInstanceIdFileName = CreateNewFileName(newVIInstanceIdFileName);
            }

            if (LongPathFile.Exists(_viInstanceIdFileName))
            {
                LongPathFile.Copy(_viInstanceIdFileName, newVIInstanceIdFileName);
            }

            _viInstanceIdFileName = newVIInstanceIdFileName;

            string targetFileName = newFileName + TdmsDatasetHelper.TdmsExtension;
            if (LongPathFile.Exists(targetFileName))
            {
                newFileName = CreateNewFileName(newFileName);
            }

            targetFileName = newFileName + TdmsDatasetHelper.TdmsExtension;
            string targetIndexFileName = newFileName + TdmsDatasetHelper.TdmsIndexEntension;

            string sourceFileName = _fileName + TdmsDatasetHelper.TdmsExtension;
            string sourceIndexFileName = _fileName + TdmsDatasetHelper.TdmsIndexEntension;

            if (LongPathFile.Exists(sourceFileName))
            {
                LongPathFile.Copy(sourceFileName, targetFileName);
            }

            if (LongPathFile.Exists(sourceIndexFileName))
            {
                LongPathFile.Copy(sourceIndexFileName, targetIndexFileName);
            }

            // The old files are copied rather than moved, so they stay on disk under the previous
            // names.
            _fileName = newFileName;

            UpdateFileDataSetForRenaming(oldVIName, newVIName);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified numeric profiling dataset value.
        /// </summary>
        /// <param name="other">The other numeric profiling dataset.</param>
        /// <returns>
        /// Returns a value indicating whether this instance is equal to a specified numeric profiling dataset value.
        /// </returns>
        public bool Equals(INumericProfileDataSet other)
        {
            // Only the name and id are compared. The file names and the data are ignored.
            return Name == other.Name && Id == other.Id;
        }
    }
}
