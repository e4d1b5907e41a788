/*
 * Serializes one compiled VI, taken from a ModuleBuilder, into Vireo assembly text held in a
 * single StringBuilder. GenerateContents writes a header and a define block whose parameter,
 * event, local-data and clump sections come from walking the VI's DataBuilders and each clump's
 * instructions. Each data item is written as a tag, a dotted type string, an optional dv(...)
 * default value and a generated name. Instructions are dispatched by op name through a table of
 * emitters, and unlisted ops fall back to a generic layout. Names given to VIs and DataBuilders
 * are cached so that later references print the same text, and GenerateClosingContents relies on
 * the root VI name that GenerateContents recorded. Several emitters edit the buffer directly to
 * drop trailing spaces, dots or indentation they have already written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Text.RegularExpressions;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Keeps all output in one buffer and keeps naming state across calls, so text and names from
    /// one GenerateContents call stay on the instance for any later call.
    /// </summary>
    internal class ViaStreamBuilder : IDisposable
    {
        /// <summary>
        /// Source of the root VIBuilder whose name and definition are written.
        /// </summary>
        private readonly ModuleBuilder _moduleBuilder;
        /// <summary>
        /// Writes into _stringBuilder with the invariant culture. Its numeric Write overloads use
        /// that culture when formatting clump indices, label addresses and timestamp parts.
        /// </summary>
        private readonly StringWriter _stringWriter;
        /// <summary>
        /// Backing buffer shared with _stringWriter. ChompStringBuilder and EmitNoOp remove
        /// characters from it directly, which works because every Write lands here at once.
        /// </summary>
        private readonly StringBuilder _stringBuilder;
        /// <summary>
        /// Current indentation level. EmitTabs writes four spaces per level, and section emitters
        /// raise the level around nested blocks and lower it again before their closing
        /// parenthesis.
        /// </summary>
        private int _tabDepth;
        /// <summary>
        /// Maps an instruction op name to the emitter that lays out its operands; op names missing
        /// from it go through EmitDefaultInstruction.
        /// </summary>
        private readonly Dictionary<string, Action<Instruction>> _emitMap;
        /// <summary>
        /// Renames compiler op names to the names written in the output; names missing from it are
        /// written unchanged by GetViaOpName.
        /// </summary>
        private readonly Dictionary<string, string> _viaOpName;
        /// <summary>
        /// Cache of encoded VI names keyed by qualified name. GenerateVIName fills it, and
        /// EmitVIName, GetOrGenerateVIName and GenerateClosingContents read it.
        /// </summary>
        private readonly Dictionary<QualifiedName, string> _standardVINames;
        /// <summary>
        /// Name written for each DataBuilder. The dictionary's Count at insertion time supplies the
        /// numeric suffix of generated names, so suffixes are unique across all storage classes
        /// together.
        /// </summary>
        private readonly Dictionary<DataBuilder, string> _localNames;

        /// <summary>
        /// Prepares empty naming caches and fills the two op-name tables; nothing is written until
        /// GenerateContents runs.
        /// </summary>
        internal ViaStreamBuilder(ModuleBuilder moduleBuilder)
        {
            _moduleBuilder = moduleBuilder;
            _stringBuilder = new StringBuilder();
            _stringWriter = new StringWriter(_stringBuilder, CultureInfo.InvariantCulture);
            _tabDepth = 0;
            _standardVINames = new Dictionary<QualifiedName, string>();
            _localNames = new Dictionary<DataBuilder, string>();

            #region Instruction Opname Map
            // Many op names share one layout emitter. For example, every entry mapped to
            // EmitUnTypedBinop writes its renamed op followed by args[1], args[2], args[0].
            // Because entries are assigned through the indexer, a repeated key keeps only the last
            // emitter.
            _emitMap = new Dictionary<string, Action<Instruction>>();
            _emitMap["Add"] = EmitUnTypedBinop;
            _emitMap["Subtract"] = EmitUnTypedBinop;
            _emitMap["Multiply"] = EmitUnTypedBinop;
            _emitMap["Divide"] = EmitUnTypedBinop;
            _emitMap["Quotient"] = EmitUnTypedBinop;
            _emitMap["Remainder"] = EmitUnTypedBinop;
            _emitMap["Increment"] = EmitUntypedUnop;
            _emitMap["Decrement"] = EmitUntypedUnop;
            _emitMap["AddArrayElements"] = EmitUntypedUnop;
            _emitMap["MultiplyArrayElements"] = EmitUntypedUnop;
            _emitMap["AbsoluteValue"] = EmitUntypedUnop;
            _emitMap["Round"] = EmitUntypedUnop;
            _emitMap["RoundDown"] = EmitUntypedUnop;
            _emitMap["RoundUp"] = EmitUntypedUnop;
            _emitMap["Scale2X"] = EmitUnTypedBinop;
            _emitMap["Sqrt"] = EmitUntypedUnop;
            _emitMap["Negate"] = EmitUntypedUnop;
            _emitMap["Reciprocal"] = EmitUntypedUnop;
            _emitMap["Sign"] = EmitUntypedUnop;
            _emitMap["RandomNumber0To1"] = EmitUnTypedVarop;
            _emitMap["MaxAndMin"] = EmitUnTypedVarop;
            _emitMap["MaxAndMinElements"] = EmitUnTypedVarop;
            _emitMap["InRangeAndCoerce"] = EmitInRangeAndCoerce;
            _emitMap["InRangeAndCoerceAggregates"] = EmitInRangeAndCoerceAggregates;
            _emitMap["NumberToBooleanArray"] = EmitUntypedUnop;
            _emitMap["BooleanArrayToNumber"] = EmitUntypedUnop;
            _emitMap["BooleanTo0Or1"] = EmitUntypedUnop;
            _emitMap["NumberToDecimalString"] = EmitNumberToString;
            _emitMap["NumberToHexString"] = EmitNumberToString;
            _emitMap["NumberToOctalString"] = EmitNumberToString;
            _emitMap["NumberToFloatString"] = EmitNumberWithPrecisionToString;
            _emitMap["NumberToExponentialString"] = EmitNumberWithPrecisionToString;
            _emitMap["NumberToEngineeringString"] = EmitNumberWithPrecisionToString;
            _emitMap["DecimalStringToNumber"] = EmitStringToNumber;
            _emitMap["HexStringToNumber"] = EmitStringToNumber;
            _emitMap["OctalStringToNumber"] = EmitStringToNumber;
            _emitMap["ExponentialStringToNumber"] = EmitStringToNumber;
            _emitMap["ByteArrayToString"] = EmitUnTypedVarop;
            _emitMap["StringToByteArray"] = EmitUnTypedVarop;
            _emitMap["And"] = EmitUnTypedBinop;
            _emitMap["Or"] = EmitUnTypedBinop;
            _emitMap["Xor"] = EmitUnTypedBinop;
            _emitMap["Not"] = EmitUntypedUnop;
            _emitMap["Implies"] = EmitUnTypedBinop;
            _emitMap["AndArrayElements"] = EmitUntypedUnop;
            _emitMap["OrArrayElements"] = EmitUntypedUnop;
            _emitMap["Sine"] = EmitUntypedUnop;
            _emitMap["Cosine"] = EmitUntypedUnop;
            _emitMap["Tangent"] = EmitUntypedUnop;
            _emitMap["Cosecant"] = EmitUntypedUnop;
            _emitMap["Secant"] = EmitUntypedUnop;
            _emitMap["Cotangent"] = EmitUntypedUnop;
            _emitMap["InverseCosecant"] = EmitUntypedUnop;
            _emitMap["InverseSecant"] = EmitUntypedUnop;
            _emitMap["InverseCotangent"] = EmitUntypedUnop;
            _emitMap["InverseSine"] = EmitUntypedUnop;
            _emitMap["InverseCosine"] = EmitUntypedUnop;
            _emitMap["InverseTangent"] = EmitUntypedUnop;
            _emitMap["InverseTangent2"] = EmitUnTypedBinop;
            _emitMap["Sinc"] = EmitUntypedUnop;
            _emitMap["GetCurrentTime"] = EmitGetCurrentTime;
            _emitMap["GetDateTimeString"] = EmitUnTypedVarop;
            _emitMap["TimestampToDateTime"] = EmitUnTypedVarop;
            _emitMap["DateTimeToTimestamp"] = EmitUnTypedVarop;
            _emitMap["Compare"] = EmitCompare;
            _emitMap["Compare0"] = EmitCompare0;
            _emitMap["IsNotANumPathRefnum"] = EmitUntypedUnop;
            _emitMap["IsEmptyArray"] = EmitUntypedUnop;
            _emitMap["IsEmptyStringOrPath"] = EmitUntypedUnop;
            _emitMap["IsDecimalDigit"] = EmitUntypedUnop;
            _emitMap["IsHexDigit"] = EmitUntypedUnop;
            _emitMap["IsOctalDigit"] = EmitUntypedUnop;
            _emitMap["IsPrintable"] = EmitUntypedUnop;
            _emitMap["IsWhiteSpace"] = EmitUntypedUnop;
            _emitMap["StringLength"] = EmitUntypedUnop;
            _emitMap["ReplaceSubstring"] = EmitUnTypedVarop;
            _emitMap["StringConcatenate"] = EmitUnTypedVarop;
            _emitMap["SearchSplitString"] = EmitUnTypedVarop;
            _emitMap["FormatValue"] = EmitUnTypedVarop;
            _emitMap["StringFormat"] = EmitUnTypedVarop;
            _emitMap["ScanString"] = EmitUnTypedVarop;
            _emitMap["ScanValue"] = EmitUnTypedVarop;
            _emitMap["FormatDateTime"] = EmitUnTypedVarop;
            _emitMap["ArrayToSpreadsheetString"] = EmitUnTypedVarop;
            _emitMap["spreadsheetStringToArray"] = EmitUnTypedVarop;
            _emitMap["FlattenToJSON"] = EmitUnTypedVarop;
            _emitMap["UnflattenFromJSON"] = EmitUnTypedVarop;
            _emitMap["StringSubset"] = EmitUnTypedVarop;
            _emitMap["StringToUpper"] = EmitUntypedUnop;
            _emitMap["StringToLower"] = EmitUntypedUnop;
            _emitMap["ReverseString"] = EmitUntypedUnop;
            _emitMap["RotateString"] = EmitUntypedUnop;
            _emitMap["ArraySize"] = EmitUntypedUnop;
            _emitMap["ArrayDimensions"] = EmitUntypedUnop;
            _emitMap["ArrayReplaceSubset"] = EmitUnTypedVarop;
            _emitMap["ArrayReshape"] = EmitUnTypedVarop;
            _emitMap["ArrayConcatenate"] = EmitUnTypedVarop;
            _emitMap["ArrayRotate"] = EmitUnTypedVarop;
            _emitMap["ArrayReverse"] = EmitUnTypedVarop;
            _emitMap["ArraySplit"] = EmitUnTypedVarop;
            _emitMap["Search1DArray"] = EmitUnTypedVarop;
            _emitMap["InterpolateArray"] = EmitUnTypedVarop;
            _emitMap["ThresholdArray"] = EmitUnTypedVarop;
            _emitMap["TransposeArray"] = EmitUnTypedVarop;
            _emitMap["ArrayMaxAndMin"] = EmitUnTypedVarop;
            _emitMap["Sort1DArray"] = EmitUnTypedVarop;
            _emitMap["ArrayIndex"] = EmitUnTypedVarop;
            _emitMap["ArrayInsertElement"] = EmitUnTypedVarop;
            _emitMap["ArrayInsertSubset"] = EmitUnTypedVarop;
            _emitMap["ArrayDeleteElement"] = EmitUnTypedVarop;
            _emitMap["ArraySubset"] = EmitUnTypedVarop;
            _emitMap["ArrayInterleave"] = EmitUnTypedVarop;
            _emitMap["ArrayDecimate"] = EmitUnTypedVarop;
            _emitMap["ArrayFillNDV"] = EmitUnTypedVarop;
            _emitMap["TickCount"] = EmitUnTypedVarop;
            _emitMap["TickCountUs"] = EmitUnTypedVarop;
            _emitMap["TickCountMs"] = EmitUnTypedVarop;
            _emitMap["WaitTickCount"] = EmitUnTypedVarop;
            _emitMap["WaitMicroseconds"] = EmitUnTypedVarop;
            _emitMap["WaitMilliseconds"] = EmitUnTypedVarop;
            _emitMap["WaitUntilTickCountMultiple"] = EmitUnTypedVarop;
            _emitMap["WaitUntilMicrosecondsMultiple"] = EmitUnTypedVarop;
            _emitMap["WaitUntilMillisecondsMultiple"] = EmitUnTypedVarop;
            _emitMap["CompareAndJump"] = EmitCompareAndJump;
            _emitMap["Jump"] = EmitJump;
            _emitMap["TestAndJump"] = EmitTestAndJump;
            _emitMap["Conversion"] = EmitConversion;
            _emitMap["Call"] = EmitCall;
            _emitMap["JavaScriptInvoke"] = EmitJavaScriptInvoke;
            _emitMap["BuildIndexAndBundleClusterArray"] = EmitUnTypedVarop;
            _emitMap["BuildClusterArray"] = EmitUnTypedVarop;
            _emitMap["ArrayToCluster"] = EmitUnTypedVarop;
            _emitMap["ClusterToArray"] = EmitUnTypedVarop;
            _emitMap["CodeEnd"] = EmitCodeEnd;
            _emitMap["TriggerClump"] = EmitTriggerClump;
            _emitMap["WaitForClump"] = EmitWaitClump;
            _emitMap["Copy"] = EmitCopy;
            _emitMap["NoOp"] = EmitNoOp;
            #endregion
            #region Vireo Op name Map
            // Entries are added with Add, so a duplicate key throws while the builder is being
            // constructed. Only emitters that call GetViaOpName consult this table; EmitCompare,
            // EmitConversion, EmitGetCurrentTime and the jump emitters write fixed names.
            _viaOpName = new Dictionary<string, string>();
            _viaOpName.Add("Add", "Add");
            _viaOpName.Add("Subtract", "Sub");
            _viaOpName.Add("Multiply", "Mul");
            _viaOpName.Add("Divide", "Div");
            _viaOpName.Add("Quotient", "Quotient");
            _viaOpName.Add("Remainder", "Remainder");
            _viaOpName.Add("Increment", "Increment");
            _viaOpName.Add("Decrement", "Decrement");
            _viaOpName.Add("AddArrayElements", "AddElements");
            _viaOpName.Add("MultiplyArrayElements", "MultiplyElements");
            _viaOpName.Add("AbsoluteValue", "Absolute");
            _viaOpName.Add("Round", "RoundToNearest");
            _viaOpName.Add("RoundDown", "Floor");
            _viaOpName.Add("RoundUp", "Ceil");
            _viaOpName.Add("Scale2X", "Scale2X");
            _viaOpName.Add("Sqrt", "SquareRoot");
            _viaOpName.Add("Negate", "Negate");
            _viaOpName.Add("Reciprocal", "Reciprocal");
            _viaOpName.Add("Sign", "Sign");
            _viaOpName.Add("RandomNumber0To1", "Random");
            _viaOpName.Add("MaxAndMin", "MaxAndMin");
            _viaOpName.Add("MaxAndMinElements", "MaxAndMinElts");
            _viaOpName.Add("InRangeAndCoerce", "InRangeAndCoerce");
            // Both coercion variants print the same op name; they differ only in how
            // EmitInRangeAndCoerceCore fills the sixth operand slot.
            _viaOpName.Add("InRangeAndCoerceAggregates", "InRangeAndCoerce");
            _viaOpName.Add("BooleanTo0Or1", "BooleanConvertInt16");
            _viaOpName.Add("InverseCosecant", "ArcCosecant");
            _viaOpName.Add("InverseSecant", "ArcSecant");
            _viaOpName.Add("InverseCotangent", "ArcCotangent");
            _viaOpName.Add("InverseSine", "ArcSine");
            _viaOpName.Add("InverseCosine", "ArcCosine");
            _viaOpName.Add("InverseTangent", "ArcTan");
            _viaOpName.Add("InverseTangent2", "ArcTan2");
            _viaOpName.Add("AndArrayElements", "AndElements");
            _viaOpName.Add("OrArrayElements", "OrElements");
            _viaOpName.Add("ArraySize", "ArrayLength");
            _viaOpName.Add("ArrayDimensions", "ArrayLengthN");
            _viaOpName.Add("ArrayIndex", "ArrayIndex");
            _viaOpName.Add("ArrayInsertElement", "ArrayInsertElt");
            _viaOpName.Add("ArrayInsertSubset", "ArrayInsertSubset");
            _viaOpName.Add("ArrayDeleteElement", "ArrayDelete");
            _viaOpName.Add("ArrayMaxAndMin", "ArrayMaxMin");
            _viaOpName.Add("Sort1DArray", "Sort1DArray");
            _viaOpName.Add("ThresholdArray", "ArrayThreshold");
            _viaOpName.Add("ArrayInterleave", "ArrayInterleave");
            _viaOpName.Add("InterpolateArray", "ArrayInterpolate");
            _viaOpName.Add("TransposeArray", "ArrayTranspose");
            _viaOpName.Add("ArrayReshape", "ArrayReshape");
            _viaOpName.Add("StringConcatenate", "StringConcatenate");
            _viaOpName.Add("StringSubset", "ArraySubset");  // String and array subset are the same
            _viaOpName.Add("StringToUpper", "StringToUpper");
            _viaOpName.Add("StringToLower", "StringToLower");
            _viaOpName.Add("ReverseString", "StringReverse");
            _viaOpName.Add("RotateString", "StringRotate");
            _viaOpName.Add("SearchSplitString", "SearchSplitString");
            _viaOpName.Add("FormatValue", "StringFormatValue");
            _viaOpName.Add("StringFormat", "StringFormat");
            _viaOpName.Add("ScanString", "StringScan");
            _viaOpName.Add("ScanValue", "StringScanValue");
            _viaOpName.Add("FormatDateTime", "FormatDateTimeString");
            _viaOpName.Add("TickCount", "GetTickCount");
            _viaOpName.Add("TickCountUs", "GetMicrosecondTickCount");
            _viaOpName.Add("TickCountMs", "GetMillisecondTickCount");
            _viaOpName.Add("BuildIndexAndBundleClusterArray", "IndexBundleClusterArray");
            _viaOpName.Add("BuildClusterArray", "BuildClusterArray");
            _viaOpName.Add("ArrayToCluster", "ArrayToCluster");
            _viaOpName.Add("ClusterToArray", "ClusterToArray");
            _viaOpName.Add("ArrayToSpreadsheetString", "ArraySpreadsheet");
            _viaOpName.Add("spreadsheetStringToArray", "SpreadsheetStringtoArray");
            _viaOpName.Add("FlattenToJSON", "FlattenToJSON");
            _viaOpName.Add("UnflattenFromJSON", "UnflattenFromJSON");
            #endregion
        }

		/// <summary>
		/// Get Vireo operation name for LabVIEW operation name.
		/// </summary>
		/// <param name="opName">LabVIEW operation name.</param>
		/// <returns>Vireo operation name.</returns>
		private string GetViaOpName(string opName)
        {
            // Falls back to the input name, so an op missing from _viaOpName is written exactly as
            // the compiler named it. For example, "Sine" stays "Sine" while "Subtract" becomes
            // "Sub".
            if (!_viaOpName.ContainsKey(opName))
            {
                return opName;
            }
            return _viaOpName[opName];
        }

        /// <summary>
        /// Generate VIA name for QualifiedName.
        /// </summary>
        /// <param name="viName">LabVIEW qualified VI name.</param>
        /// <returns>VIA name with the VI path's string format. Example: "project_Library.Library_project_Library.OUP2_;open".</returns>
        private string GenerateVIName(QualifiedName viName)
        {
            // An empty qualified name yields an empty string and is not cached, so every later
            // lookup of it runs this method again.
            if (!viName.IsEmpty)
            {
                // Apply same encoding to VI names as to variable names due to Vireo
                // restrictions.
                var absoluteQualifiedNameToQualifiedName = NationalInstruments.SourceModel.QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(viName);
                var name = DataBuilder.GenerateEncodedName(absoluteQualifiedNameToQualifiedName.ToUserVisibleString(), string.Empty, string.Empty);
                // Caching here lets EmitVIName and GenerateClosingContents index _standardVINames
                // directly. Both throw KeyNotFoundException for a VI name that never passed
                // through this method.
                _standardVINames[viName] = name;
                return name;
            }
            return string.Empty;
        }

		/// <summary>
		/// Ensure the VI name is not an empty string.
		/// </summary>
		/// <param name="viName">LabVIEW qualified VI name.</param>
		/// <returns>VIA name with the VI path's string format. Example: "project_Library.Library_project_Library.OUP2_;open".</returns>
		private string GetOrGenerateVIName(QualifiedName viName)
        {
            // Generates and caches the name on first request; later calls with the same qualified
            // name return the cached text without encoding it again.
            if (!_standardVINames.ContainsKey(viName))
            {
                return GenerateVIName(viName);
            }
            return _standardVINames[viName];
        }

        /// <summary>
        /// Starting point to generate string contents.
        /// </summary>
        /// <returns>The contents in string format.</returns>
        public string GenerateContents()
        {
            // The header timestamp uses local time formatted with the invariant culture, so the
            // generated text differs between runs even for identical input.
            DateTime currentTime = DateTime.Now;
            _stringWriter.Write("// Autogenerated Vireo assembly file\n");
            _stringWriter.Write("// Generated on " + currentTime.ToString(CultureInfo.InvariantCulture) + "\n");
            // Must run before EmitVIName, which reads the root name from _standardVINames through
            // the indexer.
            GenerateVIName(_moduleBuilder.VIBuilder.Name);
            VIBuilder vi = _moduleBuilder.VIBuilder;
            _stringWriter.Write("//---------------------------------------------------\n");
            _stringWriter.Write("//VI Definition: " + vi.Name.ToUserVisibleString() + "\n");
            // The result has the shape define (name dv(.VirtualInstrument ( ...sections... ))),
            // with the reentrant type name chosen when IsReentrant is set.
            _stringWriter.Write("define (");
            EmitVIName(vi);
            _stringWriter.Write(vi.IsReentrant ?
                            " dv(.ReentrantVirtualInstrument (\n" :
                            " dv(.VirtualInstrument (\n");
            // Sections inside the definition are indented one level. The three closing parentheses
            // are written before the depth is lowered again.
            _tabDepth++;
            // Sections are written in a fixed order: parameters, events, locals, then clumps. The
            // parameter and event sections are left out when empty, but the locals section is
            // always written.
            EmitParamBlock(vi);
            EmitEvents(vi);
            EmitDataspace(vi);
            EmitClumps(vi);
            _stringWriter.Write(")))\n");
            _tabDepth--;
            // Returns the whole buffer, so any text written earlier on this instance is included
            // in the result.
            return _stringBuilder.ToString();
        }

        /// <summary>
        /// Enqueue the VI for execution and generate the ending contents.
        /// </summary>
        /// <returns>The ending contents in string format.</returns>
        public string GenerateClosingContents()
        {
            // Must follow GenerateContents, which registered the root VI's encoded name. The
            // enqueue line refers to that same name.
            return "enqueue (" + _standardVINames[_moduleBuilder.VIBuilder.Name] + ")\n"
                   + "//Finished!! :D\n";
        }

		/// <summary>
		/// Emit tabs to the contents.
		/// </summary>
		private void EmitTabs()
        {
            // Writes four spaces per level. EmitNoOp relies on this exact width when it erases the
            // indentation written before it.
            for (int i = 0; i < _tabDepth; ++i)
            {
                _stringWriter.Write("    ");
            }
        }

		/// <summary>
		/// Emit Param Block to the contents, including all input and output data parameters.
		/// </summary>
		/// <param name="vi">VI Builder Object.</param>
		private void EmitParamBlock(VIBuilder vi)
        {
            // With no parameters the whole Params block is left out rather than written empty.
            if (vi.Parameters.Count == 0)
            {
                return;
            }
            EmitTabs();
            _stringWriter.Write("Params: c(  //param block\n");
            ++_tabDepth;

            // Parameters are written in the order returned by
            // SortParametersByDirectionAndConnectorPaneIndex, not in the order they appear in
            // vi.Parameters.
            var parameters = vi.SortParametersByDirectionAndConnectorPaneIndex(vi.Parameters);
            foreach (Parameter parameter in parameters)
            {
                DataBuilder dataBuilder = parameter.DataBuilder;
                // A parameter without a DataBuilder writes no line and takes no place in the
                // block. The others are tagged "o" when IsOutput is set and "i" otherwise.
                if (dataBuilder != null)
                {
                    var direction = parameter.IsOutput ? "o" : "i";
                    EmitDataBuilder(dataBuilder, direction);
                }
            }
            --_tabDepth;
            EmitTabs();
            _stringWriter.Write(")\n");
        }

		/// <summary>
		/// Emit Local Data Space to the contents, excepct input and output data parameters.
		/// </summary>
		/// <param name="vi">VI Builder Object.</param>
		private void EmitDataspace(VIBuilder vi)
        {
            EmitTabs();
            _stringWriter.Write("Locals: c(   // Data Space\n");
            ++_tabDepth;
            // Parameters already appeared in the Params block, so only the remaining locals are
            // listed here. Constants are tagged "ce" and every other storage class "e".
            IReadOnlyList<DataBuilder> nonParameterLocals = vi.GetNonParameterLocals();
            foreach (DataBuilder dataBuilder in nonParameterLocals)
            {
                var direction = dataBuilder.StorageClass == StorageClass.Constant ?
                                                                    "ce" :
                                                                    "e";
                EmitDataBuilder(dataBuilder, direction);
            }
            --_tabDepth;
            EmitTabs();
            _stringWriter.Write(")\n");
        }

		/// <summary>
		/// Emit Event Struct to the contents.
		/// </summary>
		/// <param name="vi">VI Builder Object.</param>
		private void EmitEvents(VIBuilder vi)
        {
            // The event count is evaluated again by the loop condition on each pass.
            if (vi.Events.Count() == 0)
            {
                return;
            }
            EmitTabs();
            _stringWriter.Write("Events: c(\n");
            ++_tabDepth;
            // Each event structure index produces one e(c(...)) entry. For example, index 0 writes
            // the Event Struct 0 header line, then one line per event-spec DataBuilder tagged "e",
            // then the closing parentheses.
            for (int i = 0; i < vi.Events.Count(); i++)
            {
                EmitTabs();
                // TextWriter.Write(string, object) formats the index into the {0} placeholder.
                _stringWriter.Write("e(c( // Event Struct {0}\n", i);
                ++_tabDepth;
                foreach (DataBuilder dataBuilder in vi.Events.GetEventSpecDataBuilders(i))
                {
                    EmitDataBuilder(dataBuilder, "e");
                }
                --_tabDepth;
                EmitTabs();
                _stringWriter.Write("))\n");
            }
            --_tabDepth;
            EmitTabs();
            _stringWriter.Write(")\n");
        }

		/// <summary>
		/// Emit Global Data to the contents.
		/// </summary>
		private void EmitGlobals()
        {
            foreach (DataBuilder dataBuilder in _moduleBuilder.Globals)
            {
                _stringWriter.Write("define (");
                EmitDataBuilderName(dataBuilder, false);
                _stringWriter.Write(" ");
                EmitTypedValueString(dataBuilder);
                _stringWriter.Write(")");
                _stringWriter.Write("\n");
            }
        }

		/// <summary>
		/// Emit VI's name to the contents.
		/// </summary>
		/// <param name="vi">VI Builder Object.</param>
		private void EmitVIName(VIBuilder vi)
        {
            // Reads through the indexer, so the VI must already have been named by GenerateVIName
            // or GetOrGenerateVIName; otherwise a KeyNotFoundException is thrown.
            var viName = _standardVINames[vi.Name];
            _stringWriter.Write(viName);
        }

		/// <summary>
		/// Emit the Data Builder's name to the contents in the extended encoded string format.
		/// </summary>
		/// <param name="db">Data Builder Object.</param>
		/// <param name="fullPath">If fullPath is true, emit prefix_fullPath; otherwise, emit prefix.</param>
		private void EmitDataBuilderName(DataBuilder db, bool fullPath)
        {
            // A null or null-flagged DataBuilder prints "*" in place of a name, so operand lists
            // keep their positions.
            if (db == null || db.IsNull)
            {
                _stringWriter.Write("*");
                return;
            }
            // With fullPath, a Nested item is prefixed by its container's name and a dot,
            // recursing through every level. For example, field local4 inside cluster local1
            // prints local1.local4. Declarations pass false, so a field is declared by its bare
            // name inside its cluster block.
            if (fullPath && db.StorageClass == StorageClass.Nested)
            {
                EmitDataBuilderName(db.NestingDataBuilder, true);
                _stringWriter.Write(".");
            }
            // data type with a default name is always encoded. e.g. constValue
            if (!string.IsNullOrEmpty(db.DefaultName))
            {
                // A non-empty DefaultName always takes precedence and is stored in _localNames. It
                // therefore also counts toward the suffixes of later generated names.
                _localNames[db] = db.DefaultName;
            }
            // A generated name combines a storage-class prefix with the dictionary size before
            // insertion. With two names already stored, a constant becomes c2, a global g2 and
            // anything else local2. The name is stored, so later references to the same
            // DataBuilder print it again.
            if (!_localNames.TryGetValue(db, out var localName))
            {
                switch (db.StorageClass)
                {
                    case StorageClass.Global:
                        localName = "g";
                        break;
                    case StorageClass.Constant:
                        localName = "c";
                        break;
                    default:
                        localName = "local";
                        break;
                }
                var count = _localNames.Count;
                localName += count;
                _localNames.Add(db, localName);
            }
            _stringWriter.Write(localName);
        }

		/// <summary>
		/// Emits a string representation of a maybeDeferred ValriTor, data items, and 
        /// comments for the provided DataBuilder.
		/// </summary>
		/// <param name="db">Data Builder Object.</param>
		/// <param name="tag">
		/// 1. The tag represents parameter direction and data space.
		/// 2. It's a string format type tag which represents the data space of the DataBuilder being emitted:
		/// (a) Parameter block: "i" = input parameters; "o" = output parameters; "io" = input & output parameters.
		/// (b) Locals block: "e" = data in front panel; "ce" = constant in block diagram.
		/// </param>
		/// <param name="includeName">
		/// 1. The encoded name of the data builder. 
		/// 2. The default value is true.
		/// </param>
		private void EmitDataBuilder(DataBuilder db, string tag, bool includeName = true)
        {
            // Writes one declaration line: indentation, the tag, then the type and value followed
            // by the name in parentheses. Examples are e(.Int32 local3), or ce(dv(.Int32 5)c2)
            // when there is a default value. A non-empty Comment is appended as a line comment
            // before the newline.
            EmitTabs();
            _stringWriter.Write(tag);
            _stringWriter.Write("(");
            // It is a combination of the .VI spec <var-init> rule. e.g.: (.Int32 store)
            //  where .Int32 is the type and store is the initializer
            EmitTypedValueString(db);
            // EventRegRefNum fields pass false, which gives type-only entries where nothing
            // follows the space after the type.
            if (includeName)
            {
                EmitDataBuilderName(db, false);
            }
            _stringWriter.Write(")");
            if (!string.IsNullOrEmpty(db.Comment))
            {
                EmitComment(db.Comment);
            }
            _stringWriter.Write("\n");
        }

		/// <summary>
		/// Emit the end of VI instructions.
		/// </summary>
		/// <param name="instruction">Vireo Instruction Object.</param>
		private void EmitCodeEnd(Instruction instruction)
        {
            // Writes only a line comment; EmitInstruction appends the newline, and any instruction
            // comment lands on the same line.
            _stringWriter.Write("// Code End");
        }

		/// <summary>
		/// Emit the trigger instructions with the clump's index.
		/// </summary>
		/// <param name="instruction">Vireo Instruction Object.</param>
		private void EmitTriggerClump(Instruction instruction)
        {
            // args[0] is cast to ClumpBuilder, and the number printed is the Index that EmitClumps
            // assigned in its first pass. For example, Trigger(2) refers to the third non-null
            // clump in dictionary order.
            var args = instruction.GetArgs();
            _stringWriter.Write("Trigger(");
            var targetClump = (ClumpBuilder)args[0];
            _stringWriter.Write(targetClump.Index);
            _stringWriter.Write(")");
        }

		/// <summary>
		/// Emit the wait instructions with the clump's index.
		/// </summary>
		/// <param name="instruction">Vireo Instruction Object.</param>
		private void EmitWaitClump(Instruction instruction)
        {
            // Follows the same rules as EmitTriggerClump: args[0] is cast to ClumpBuilder and its
            // assigned Index is written, for example Wait(1).
            var args = instruction.GetArgs();
            _stringWriter.Write("Wait(");
            var targetClump = (ClumpBuilder)args[0];
            _stringWriter.Write(targetClump.Index);
            _stringWriter.Write(")");
        }

		/// <summary>
		/// Emit clumps to the contents.
		/// </summary>
		/// <param name="vi">VI Builder Object.</param>
		private void EmitClumps(VIBuilder vi)
        {
            EmitTabs();
            int clumpIndex = 0;
            // The first pass numbers the non-null clumps 0, 1, 2 in dictionary enumeration order
            // and appends a NoOp to each, before any clump text is written. Trigger and Wait
            // instructions in earlier clumps therefore already see the final indices of later
            // clumps.
            foreach (KeyValuePair<int, ClumpBuilder> clump in vi.ClumpDictionary)
            {
                ClumpBuilder clumpBuilder = clump.Value;
                if (clumpBuilder != null)
                {
                    clumpBuilder.Index = clumpIndex++;
                    // The appended NoOp gives each instruction list a final entry. EmitNoOp erases
                    // its own indentation, so the NoOp adds no visible line unless a label targets
                    // it, in which case only its Perch line shows.
                    clumpBuilder.CodeGenerator.Emit("NoOp");
                }
            }
            foreach (KeyValuePair<int, ClumpBuilder> clump in vi.ClumpDictionary)
            {
                ClumpBuilder clumpBuilder = clump.Value;
                if (clumpBuilder != null)
                {
                    EmitTabs();
                    // Opens the clump with its FireCount, for example clump(1, on its own line;
                    // the clump's instructions follow one level deeper.
                    _stringWriter.Write("clump(" + clumpBuilder.FireCount + "\n");
                    ++_tabDepth;
                    // PreInstructions are written before the label addresses below are assigned,
                    // so any Perch or branch target among them uses the TargetAddress it already
                    // carries.
                    foreach (Instruction instruction in clumpBuilder.CodeGenerator.PreInstructions)
                    {
                        EmitInstruction(instruction);
                    }
                    // Label i in Labels order gets address i, written onto its target instruction.
                    // EmitInstruction prints Perch(i) before that instruction, and EmitArgument
                    // prints i wherever the Label appears as a branch operand. This must come
                    // before the loop over Instructions, since both read TargetAddress.
                    int address = 0;
                    foreach (Label label in clumpBuilder.CodeGenerator.Labels)
                    {
                        label.TargetInstruction.TargetAddress = address;
                        address++;
                    }
                    foreach (Instruction instruction in clumpBuilder.CodeGenerator.Instructions)
                    {
                        EmitInstruction(instruction);
                    }

                    // Add console tracing for TestVI
                   
                    if (VireoTargetFeatureToggles.IsConsolePrintsOnTestVIsEnabled)
                    {
                        // jeBulkTestFinalClump is true only for the clump whose assigned Index
                        // equals the root clump's Index.
                        bool jeBulkTestFinalClump = clumpBuilder.Index == vi.RootClump.Index;
                        var pattern = @"^TestVI.*\.gviweb$";
                        var matchLocals = vi.Locals
                            .Where(local => local.BuilderType.IsBoolean()
                            && (local.DefaultName.StartsWith("dataItem_Pass")
                            || local.DefaultName.StartsWith("dataItem_TestResult")));
                        if (Regex.IsMatch(vi.Name.Last,pattern) && jeBulkTestFinalClump)
                        {
                            foreach (DataBuilder testResultKey in matchLocals)
                            {
                                EmitTabs();
                                // The printed label drops the dataItem_ prefix, while the variable
                                // is referenced by its DefaultName, the same text
                                // EmitDataBuilderName declared it under. For example,
                                // dataItem_Pass1 yields Printf("Pass1 %z\n" dataItem_Pass1).
                                _stringWriter.Write("Printf(\"" + testResultKey.DefaultName.Substring("dataItem_".Length) + " %z\\n\" " + testResultKey.DefaultName + ")\n");
                            }
                        }
                    }

                    // The marker starts at column zero after the last instruction's newline. The
                    // clump's closing parenthesis follows on that same line, after the clump-level
                    // indentation.
                    _stringWriter.Write("/* Clump Ended. */");
                    --_tabDepth;
                    EmitTabs();
                    _stringWriter.Write(")\n");
                }
            }
        }

		/// <summary>
		/// Emit instruction to the contents.
		/// </summary>
		/// <param name="instruction">Vireo Instruction Object.</param>
		private void EmitInstruction(Instruction instruction)
        {
            // A non-negative TargetAddress marks a branch target. A Perch line with that address
            // is written one level shallower than the instruction, and then the depth is restored.
            var targetAddress = instruction.TargetAddress;
            if (targetAddress >= 0)
            {
                --_tabDepth;
                EmitTabs();
                _stringWriter.Write("Perch(" + targetAddress + ")\n");
                ++_tabDepth;
            }
            EmitTabs();
            // Instructions with a registered emitter use it. Any other op is written by
            // EmitDefaultInstruction with no type suffix (argTypeIndex -1); for example, an
            // unmapped op Foo with two DataBuilder operands prints Foo(local1 local2).
            if (_emitMap.TryGetValue(instruction.OpName, out var action))
            {
                action(instruction);
            }
            else
            {
                EmitDefaultInstruction(instruction, -1);
            }
            // Add comments to instructions
            if (!string.IsNullOrEmpty(instruction.Comment))
            {
                // An instruction comment is appended as a block comment on the same line, before
                // the newline that ends the instruction.
                _stringWriter.Write("/*" + instruction.Comment + "*/");
            }
            _stringWriter.Write("\n");
        }

		/// <summary>
		/// Operands are written in the order args 1, 2, 0, 4, 3, then 5 (or "*" for aggregates),
		/// then 6, all with full-path names. Seven slots are indexed, so args needs at least seven
		/// entries. An entry that is not a DataBuilder becomes null through the as-cast and prints
		/// "*".
		/// </summary>
		private void EmitInRangeAndCoerceCore(Instruction instruction, bool aggregates)
        {
            var args = instruction.GetArgs();
            _stringWriter.Write("InRangeAndCoerce(");
            DataBuilder inside;
            // Notice how strange this arg order is vs setValueAtAddress.
            inside = args[1] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(" ");
            inside = args[2] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(" ");
            inside = args[0] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(" ");
            inside = args[4] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(" ");
            inside = args[3] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(" ");
            // The aggregate form writes an explicit "*" in the sixth position and never reads
            // args[5].
            if (aggregates)
            {
                _stringWriter.Write("* ");
            }
            else
            {
                inside = args[5] as DataBuilder;
                EmitDataBuilderName(inside, true);
                _stringWriter.Write(" ");
            }
            inside = args[6] as DataBuilder;
            EmitDataBuilderName(inside, true);
            _stringWriter.Write(")");
        }

        private void EmitInRangeAndCoerce(Instruction instruction)
        {
            EmitInRangeAndCoerceCore(instruction, false);
        }

        private void EmitInRangeAndCoerceAggregates(Instruction instruction)
        {
            EmitInRangeAndCoerceCore(instruction, true);
        }

        private void EmitGetCurrentTime(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Written as GetTimestamp with args[0] as the only operand; an argument that is not a
            // DataBuilder prints "*" through the as-cast.
            _stringWriter.Write("GetTimestamp(");
            DataBuilder db = args[0] as DataBuilder;
            EmitDataBuilderName(db, true);
            _stringWriter.Write(")");
        }

		private void EmitConversion(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Convert receives args[1] before args[0], so the instruction's first argument is
            // written last. For example, args {local1, local2} give Convert(local2 local1).
            _stringWriter.Write("Convert(");
            DataBuilder left = args[1] as DataBuilder;
            EmitDataBuilderName(left, true);
            _stringWriter.Write(" ");
            DataBuilder right = args[0] as DataBuilder;
            EmitDataBuilderName(right, true);
            _stringWriter.Write(")");
        }

        private void EmitNumberToString(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // These op names have no entry in _viaOpName, so they are written unchanged. Operands
            // are args[1], args[2], then args[0], each followed by a space, for example
            // NumberToHexString(local1 local2 local0 ).
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[1], " ");
            EmitArgument(args[2], " ");
            EmitArgument(args[0], " ");
            _stringWriter.Write(")");
        }

        private void EmitNumberWithPrecisionToString(Instruction instruction)
        {
            // Uses the same pattern as EmitNumberToString with one more operand: args 1, 2, 3,
            // then 0, each followed by a space.
            var args = instruction.GetArgs();
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[1], " ");
            EmitArgument(args[2], " ");
            EmitArgument(args[3], " ");
            EmitArgument(args[0], " ");
            _stringWriter.Write(")");
        }

        private void EmitStringToNumber(Instruction instruction)
        {
            // Five operands are reordered to args 2, 3, 4, 1, then 0, each followed by a space, so
            // the instruction must carry at least five arguments.
            var args = instruction.GetArgs();
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[2], " ");
            EmitArgument(args[3], " ");
            EmitArgument(args[4], " ");
            EmitArgument(args[1], " ");
            EmitArgument(args[0], " ");
            _stringWriter.Write(")");
        }

        private void EmitCall(Instruction instruction)
        {
            var callInstruction = (CallInstruction)instruction;
            
            // An Sli call is printed by the last segment of its qualified name as it stands. Other
            // calls use the encoded name, which is generated and cached on first use so that
            // repeated calls print the same text.
            var viName = callInstruction.IsSliCall ? callInstruction.VIName.Last : GetOrGenerateVIName(callInstruction.VIName);
            _stringWriter.Write(viName);
            _stringWriter.Write("(");
            // Each argument is written with a trailing space and the final space is then removed.
            // For example, three arguments give callee(local0 local1 c2), and no arguments give
            // callee().
            foreach (var callArgument in instruction.GetArgs())
            {
                EmitArgument(callArgument, " ");
            }
            // Chomp off unwanted space at the end
            if (instruction.GetArgs().Length != 0)
            {
                ChompStringBuilder(1);
            }
            _stringWriter.Write(")");
        }
        private void EmitJavaScriptInvoke(Instruction instruction)
        {

            // Operands are written in a fixed order: the occurrence, the internal-function flag as
            // true or false, the error argument, the function name in single quotes, the return
            // argument or "*" when there is none, then each argument from GetArgs. For example:
            // JavaScriptInvoke(local0 false local1 'fn' * local2 local3).
            var invokeInstruction = (JavaScriptInvokeInstruction)instruction;
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(invokeInstruction.Occurrence, " ");
            EmitBooleanValue(invokeInstruction.IsInternalFunction);
            _stringWriter.Write(" ");
            EmitArgument(invokeInstruction.ErrorArgument, " ");
            _stringWriter.Write("'" + invokeInstruction.FunctionName + "' ");
            DataBuilder returnArgument = invokeInstruction.ReturnArgument;
            if (returnArgument != null)
            {
                EmitArgument(returnArgument, " ");
            }
            else
            {
                _stringWriter.Write("* ");
            }
            
            foreach (var args in instruction.GetArgs())
            {
                EmitArgument(args, " ");
            }

            // Chomp off unwanted space at the end
            if (instruction.GetArgs().Length != 0)
            {
                ChompStringBuilder(1);
            }
            _stringWriter.Write(")");
        }

        private void EmitCompare(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // The condition code is fused into the op name, then come the operands args[2],
            // args[3], args[1]. For example, args {LessThan, out, x, y} print IsLT(x y out).
            _stringWriter.Write("Is");
            EmitArgument(args[0]);
            _stringWriter.Write("(");
            EmitArgument(args[2], " ");
            EmitArgument(args[3], " ");
            EmitArgument(args[1], ")");
        }

        private void EmitCompare0(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // The single-operand form writes the condition code, then args[2] and args[1]; for
            // example, GreaterThan0 prints IsGT0(x out).
            _stringWriter.Write("Is");
            EmitArgument(args[0]);
            _stringWriter.Write("(");
            EmitArgument(args[2], " ");
            EmitArgument(args[1], ")");
        }
        private void EmitCopy(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Copy writes args[0] before args[1], keeping the instruction's own order.
            _stringWriter.Write("Copy(");
            EmitArgument(args[0], " ");
            EmitArgument(args[1], ")");
        }

        private void EmitCompareAndJump(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Builds BranchIf, the condition code, a type suffix only for string operands, then
            // the label address, the input and the comparison value. For example, strings give
            // BranchIfEQString(4 local2 c5), while numeric and other operand types give
            // BranchIfEQ(4 local2 c5).
            _stringWriter.Write("BranchIf");
            EmitArgument(args[0]);      // Emit compare condition.

            // args[2] is cast directly, so it must be a DataBuilder. Its type decides the suffix,
            // and an error-cluster input throws after only BranchIf and the condition code have
            // been written.
            var inType = ((DataBuilder)args[2]).BuilderType;
            if (inType.IsNumeric())
            {
                // Current correct behavior for default numeric comparisons
            }
            else if (inType.IsString())
            {
                EmitArgumentType(args[2]);
            }
            else if (inType.IsError())
            {
                throw new NotImplementedException("We don't support error cluster in case structure right now.");
            }
            _stringWriter.Write("(");
            EmitArgument(args[1], " ");     // Emit targetInstruction
            EmitArgument(args[2], " ");     // Emit input data
            EmitArgument(args[3], ")");     // Emit comparingToThisData
        }

        private void EmitTestAndJump(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // NotEqualTo maps to BranchIfTrue and EqualTo to BranchIfFalse. Any other value,
            // including a first argument that is not a ConditionCode, writes the marker name below
            // followed by the same two operands.
            if (args[0] is ConditionCode && (ConditionCode)args[0] == ConditionCode.NotEqualTo)
            {
                _stringWriter.Write("BranchIfTrue(");
            }
            else if (args[0] is ConditionCode && (ConditionCode)args[0] == ConditionCode.EqualTo)
            {
                _stringWriter.Write("BranchIfFalse(");
            }
            else
            {
                _stringWriter.Write("**TestAndJump ERROR**(");
            }
            EmitArgument(args[1], " ");
            EmitArgument(args[2], ")");
        }

        private void EmitJump(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // The only operand is args[0]. For a Label it prints the address assigned in
            // EmitClumps, for example Branch(3), and a Label without a target instruction prints
            // *L_ERROR*.
            _stringWriter.Write("Branch(");
            EmitArgument(args[0], ")");
        }

        private void EmitUntypedUnop(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Writes args[1] then args[0], each with a trailing space. For example, args {local0,
            // local1} give Sign(local1 local0 ).
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[1], " ");
            EmitArgument(args[0], " ");
            _stringWriter.Write(")");
        }

        private void EmitUnTypedBinop(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Writes args[1], args[2], then args[0], with no separator after the last. For
            // example, Subtract with args {out, a, b} prints Sub(a b out).
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[1], " ");
            EmitArgument(args[2], " ");
            EmitArgument(args[0], "");
            _stringWriter.Write(")");
        }

        private void EmitUnTypedVarop(Instruction instruction)
        {
            var args = instruction.GetArgs();
            // Writes every argument in its original order with a trailing space after each; for
            // example, args {local1, local2, local0} give StringConcatenate(local1 local2 local0
            // ). An empty argument list throws at args[0].
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            _stringWriter.Write("(");
            EmitArgument(args[0], " ");
            for (int i = 1; i < args.Length; i++)
            {
                EmitArgument(args[i], " ");
            }
            _stringWriter.Write(")");
        }

        private void EmitDefaultInstruction(Instruction instruction, int argTypeIndex)
        {
            // When argTypeIndex is non-negative, that argument's type is appended to the op name
            // without a dot. EmitInstruction passes -1, so no suffix is written on that path.
            _stringWriter.Write(GetViaOpName(instruction.OpName));
            if (argTypeIndex >= 0)
            {
                EmitArgumentType(instruction.GetArgs()[argTypeIndex]);
            }
            _stringWriter.Write("(");
            foreach (var callArgument in instruction.GetArgs())
            {
                EmitArgument(callArgument, " ");
            }
            // Chomp off unwanted space at the end
            if (instruction.GetArgs().Length != 0)
            {
                ChompStringBuilder(1);
            }
            _stringWriter.Write(")");
        }

		/// <summary>
		/// Chomp string builder.
		/// </summary>
		/// <param name="howmany">How many is the arg list built out.</param>
		private void ChompStringBuilder(int howmany)
        {
            // Removes the last howmany characters from the shared buffer. It assumes at least that
            // many exist and that they are the ones to drop, such as the trailing space after an
            // argument list or a dot before a type.
            _stringBuilder.Remove(_stringBuilder.Length - howmany, howmany);
        }

		/// <summary>
		/// Emit nop instruction.
		/// </summary>
		/// <param name="instruction">Vireo Instruction Object.</param>
		private void EmitNoOp(Instruction instruction)
        {
            // NoOp just emits a new line so we don't want to write the tabs at the last line
            int howmany = _tabDepth * 4 + 1;
            // Removes the indentation EmitInstruction just wrote plus one more character, the
            // newline that ended the previous line. EmitInstruction then writes a newline, so at
            // depth 2 nine characters go and one comes back, leaving the text as it was.
            _stringBuilder.Remove(_stringBuilder.Length - howmany, howmany);
        }

        private void EmitArgumentType(object argument)
        {
            // A DataBuilder argument prints its type without a leading dot, for example String.
            if (argument is DataBuilder db)
            {
                EmitTypeString(db, false);
            }
            else
            {
                // Not supporting this right now because we only run into it with generics
                // and we don't really have access to all the type definitions for those.
                // Additionally we don't expect to hit this for types such as cluster or
                // complex.
                _stringWriter.Write("**TYPE_TOO_COMPLEX**");
            }
        }

		/// <summary>
		/// Use no separator for arguments.
		/// </summary>
		/// <param name="argument">The argument to emit.</param>
		private void EmitArgument(object argument)
        {
            // Used where the next text is joined directly to this one, as when a condition code is
            // fused into an op name such as IsLT or BranchIfEQ.
            EmitArgument(argument, string.Empty);
        }

		/// <summary>
		/// Use specified separator for arguments.
		/// </summary>
		/// <param name="argument">The argument to emit.</param>
		/// <param name="postText">Text written after the argument.</param>
		private void EmitArgument(object argument, string postText)
        {
            // Dispatches on the runtime type. An argument that matches none of the five cases
            // prints nothing, not even postText.
            if (argument is ConditionCode cc)
            {
                // Condition codes become short suffixes; for example, LessThanOrEqualTo becomes LE
                // and EqualTo0 becomes EQ0. A code not listed keeps the marker string.
                string conditionName = "**CC_ERROR**";
                switch (cc)
                {
                    case ConditionCode.LessThan: conditionName = "LT"; break;
                    case ConditionCode.GreaterThan: conditionName = "GT"; break;
                    case ConditionCode.LessThanOrEqualTo: conditionName = "LE"; break;
                    case ConditionCode.GreaterThanOrEqualTo: conditionName = "GE"; break;
                    case ConditionCode.EqualTo: conditionName = "EQ"; break;
                    case ConditionCode.NotEqualTo: conditionName = "NE"; break;
                    case ConditionCode.LessThan0: conditionName = "LT0"; break;
                    case ConditionCode.GreaterThan0: conditionName = "GT0"; break;
                    case ConditionCode.LessThanOrEqualTo0: conditionName = "LE0"; break;
                    case ConditionCode.GreaterThanOrEqualTo0: conditionName = "GE0"; break;
                    case ConditionCode.EqualTo0: conditionName = "EQ0"; break;
                    case ConditionCode.NotEqualTo0: conditionName = "NE0"; break;
                }
                _stringWriter.Write(conditionName);
                _stringWriter.Write(postText);
            }
            else if (argument is DataBuilder datab)
            {
                // DataBuilders, and the DataBuilder of a Parameter, are written with full path, so
                // nested fields carry their container prefix.
                EmitDataBuilderName(datab, true);
                _stringWriter.Write(postText);
            }
            else if (argument is VIBuilder vib)
            {
                EmitVIName(vib);
                _stringWriter.Write(postText);
            }
            else if (argument is Parameter param)
            {
                EmitDataBuilderName(param.DataBuilder, true);
                _stringWriter.Write(postText);
            }
            else if (argument is Label label)
            {
                // A Label prints the numeric address of its target instruction, which EmitClumps
                // assigns from the label's position in the clump's Labels list.
                var target = label.TargetInstruction;
                if (target != null)
                {
                    _stringWriter.Write(target.TargetAddress);
                }
                else
                {
                    _stringWriter.Write("*L_ERROR*");
                }
                _stringWriter.Write(postText);
            }
        }

        /// <summary>
        /// Returns true when Value is null. Paths always return false, so they are always treated
        /// as carrying a value.
        /// </summary>
        private bool IsDefaultDefault(DataBuilder db)
        {
            var value = db.Value;
            if (PFTypes.IsPath(db.BuilderType))
                return false;
            return value == null;
        }

        private static bool IsRenumTypeWithDefaultValueSupported(DataBuilder db)
        {
            // True for every non-refnum type and for control references; other refnum types never
            // get a dv(...) default.
            return (!RefnumAttributes.IsRefnum(db.BuilderType) || db.BuilderType.IsControlReference());
        }

        private void EmitTypedValueString(DataBuilder db)
        {
            // A dv(...) wrapper is written only when the item has a value, is not Nested and
            // passes the refnum check; nested fields get their values from their container's value
            // instead. For example, an Int32 with value 5 prints dv(.Int32 5), and one with a null
            // Value prints .Int32 followed by a space.
            bool isDefault = !this.IsDefaultDefault(db) && !(db.StorageClass == StorageClass.Nested);
            bool required = isDefault && IsRenumTypeWithDefaultValueSupported(db);

            if (required)
            {
                _stringWriter.Write("dv(");
            }
            EmitTypeString(db, true);
            _stringWriter.Write(" ");
            if (required)
            {
                // Value emission starts at dimension level 0 with no index vector; EmitArray sets
                // up its own indices for multi-dimensional arrays.
                EmitValue(db, 0, db.Value, null);
                _stringWriter.Write(")");
            }
        }

        private void EmitClusterValue(DataBuilder db, object data)
        {
            // Writes each field's value followed by a space inside one pair of parentheses,
            // matching fields to cluster entries by position. For example, fields holding 1 and
            // 'a' print (1 'a' ). When Fields is null, only () is written. When Fields exists but
            // data is not an ICluster, including null data, InvalidDataException is thrown.
            _stringWriter.Write("(");
            if (null != db.Fields)
            {
                int fieldIndex = 0;
                var cluster = data as ICluster;

                if (cluster != null)
                {
                    foreach (DataBuilder fieldDataBuilder in db.Fields)
                    {
                        object fieldData = cluster[fieldIndex];
                        EmitValue(fieldDataBuilder, 0, fieldData, null);
                        fieldIndex++;
                        _stringWriter.Write(" ");
                    }
                }
                else
                {
                    throw new InvalidDataException();
                }
            }
            _stringWriter.Write(")");
        }

        private void EmitValue(DataBuilder db, int dimLevel, object data, int[] dimensions)
        {
            // The first matching branch wins. Paths are tested before the cluster, string and
            // array checks, so a path value always goes through EmitPath.
            if (db.BuilderType.IsInteger())
            {
                EmitInteger(data);
            }
            else if (db.BuilderType.IsSingle())
            {
                EmitSingle(data);
            }
            else if (db.BuilderType.IsDouble())
            {
                EmitDouble(data);
            }
            else if (db.BuilderType.IsComplex())
            {
                EmitComplex(data);
            }
            else if (db.BuilderType.IsBoolean())
            {
                // Boolean data is unboxed directly, so it must be a non-null bool.
                EmitBooleanValue((bool)data);
            }
            else if (db.BuilderType.IsTimestamp())
            {
                EmitTimestamp(data);
            }
            else if (PFTypes.IsPath(db.BuilderType))
            {
                EmitPath(db, data);
            }
            else if (db.IsCluster)
            {
                EmitClusterValue(db, data);
            } 
            else if (db.BuilderType.IsString())
            {
                EmitString(data);
            }
            else if (db.IsArray)
            {
                EmitArray(db, dimLevel, data, dimensions);
            } 
            else if (db.BuilderType.IsAnalogWaveform())
            {
                // Uses db.Value rather than data. The dynamic cast defers overload choice to run
                // time, so the AnalogWaveform<T> or ComplexWaveform<T> overload is picked with T
                // taken from the actual object.
                EmitAnalogWaveform(db, (dynamic)db.Value);
            }
            else if (db.BuilderType.IsVariant())
            {
                // Vireo does not support embedded default data.  The variant
                // cannot represent data other than the empty variant so no
                // work is necessary here.
            }
            else
            {
                // Any other type falls back to the value's ToString, which throws for null data.
                _stringWriter.Write(data.ToString());
            }
        }

		/// <summary>
		/// Emit array elements.
		/// </summary>
		/// <param name="db">Data Builder Object.</param>
		/// <param name="dimLevel">
		/// Current dimension level based on array dimensions.
		/// </param>
		/// <param name="data">Some more information about the array.</param>
		/// <param name="dimensions">
		/// Number of elements in each array dimension. 
		/// </param>
		private void EmitArray(DataBuilder db, int dimLevel, object data, int[] dimensions)
        {
            // A ClusterFieldCollection is turned into a plain array first so that the same Array
            // handling applies.
            var cluster = data as ClusterFieldCollection;
            if (cluster != null)
            {
                data = cluster.ToArray();
            }
            var array = (Array)data;
            // Null data prints () as an empty array.
            if (array == null)
            {
                _stringWriter.Write("()");
                return;
            }
            // Innermost level of a multi-dimensional array: emit the single element
            // at the current indices without extra parentheses.
            if (dimLevel > 1 && dimLevel == array.Rank)
            {
                // Reads the element at the full index vector built by the outer calls; for a 2 by
                // 3 array, dimensions {1, 2} select the last element. The element is printed
                // followed by a space.
                var elem = array.GetValue(dimensions);
                EmitValue(db.Fields[0], dimLevel, elem, dimensions);
                _stringWriter.Write(" ");
                return;
            }
            _stringWriter.Write("(");
            // One-dimensional arrays are written flat, with single spaces between elements, for
            // example (1 2 3).
            if (array.Rank == 1)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    var elem = array.GetValue(i);
                    EmitValue(db.Fields[0], 0, elem, null);
                    if (i != array.Length - 1)
                    {
                        _stringWriter.Write(" ");
                    }
                }
            }
            else
            {
                // The first call for a multi-dimensional array allocates one index per dimension
                // and restarts at level 0; nested calls reuse that vector. Tracing a 2 by 3 array
                // of a to f: level 0 loops over two rows, each recursing at level 1, which loops
                // over three columns, each recursing at level 2 where dimLevel equals Rank. The
                // result is ((a b c )(d e f )).
                if (dimensions == null)
                {
                    dimensions = new int[array.Rank];
                    dimLevel = 0;
                }
                for (int i = 0; i < array.GetLength(dimLevel); i++)
                {
                    dimensions[dimLevel] = i;
                    // Recursion goes back through EmitValue with the whole array and the same db,
                    // so each level re-enters EmitArray one dimension deeper.
                    EmitValue(db, dimLevel + 1, array, dimensions);
                }
            }
            _stringWriter.Write(")");
        }

        private void EmitEscapedCharacter(char character)
        {
            // Writes a two-digit uppercase hex escape and pads single digits with a zero. A
            // newline (10) gives \x0A and code 127 gives \x7F; only characters up to 127 reach
            // here, so two digits always suffice.
            String hexUpperCase = ((int)character).ToString("X", CultureInfo.InvariantCulture);
            String printfFormatString = (hexUpperCase.Length > 1) ? "\\x{0}" : "\\x0{0}";
            var sequence = string.Format(CultureInfo.InvariantCulture, printfFormatString, hexUpperCase);

            _stringWriter.Write(sequence);
        }

        private void EmitString(object data)
        {
            // Produces a single-quoted literal. Control characters and code 127 become hex
            // escapes, and a quote or backslash gets a backslash in front, so it's becomes
            // 'it\'s'. Null data prints ''.
            _stringWriter.Write("'");
            if (data == null)
            {
                _stringWriter.Write("'");
                return;
            }
            string text = (string)data;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if ((c >= '\0' && c <= '\x001f') || c == '\x7f')
                {
                    EmitEscapedCharacter(c);
                }
                else if (c == '\'')
                {
                    _stringWriter.Write("\\");
                    _stringWriter.Write("'");
                }
                else if (c == '\\')
                {
                    _stringWriter.Write("\\");
                    _stringWriter.Write("\\");
                }
                else
                {
                    _stringWriter.Write(c);
                }
            }
            _stringWriter.Write("'");
        }

        private void EmitPath(DataBuilder db, object data)
        {           
            // Writes the component array and the lowercased path type through the first two
            // fields, inside one pair of parentheses with no space between them. A value that is
            // not an NIPath writes an empty component array and an empty type string instead. When
            // Fields is null, only () is written.
            _stringWriter.Write("(");
            if (null != db.Fields)
            {
                var path = data as NIPath;
                if (path != null)
                {
                    EmitValue(db.Fields[0], 0, path.Components.ToArray(), null);
                    // PathType's name is lowercased with the invariant culture and emitted as a
                    // string through the second field.
                    EmitValue(db.Fields[1], 0, path.PathType.ToString().ToLowerInvariant(), null);

                }
                else
                {
                    EmitValue(db.Fields[0], 0, new string[0], null);
                    EmitValue(db.Fields[1], 0, "", null);
                }
            }
            _stringWriter.Write(")");
        }

        private void EmitAnalogWaveformTimeFields(DataBuilder db, PrecisionWaveformTiming value)
        {
            // Field 1 carries the start time and field 2 the sample interval, each followed by a
            // space.
            EmitValue(db.Fields[1], 0, value.StartTime, null);
            // The sample interval is flattened to seconds: whole seconds plus fractional ticks
            // scaled by SecondsPerFractionalTicks.
            var dt = value.SampleInterval.WholeSeconds + value.SampleInterval.FractionalSecondTicks * PrecisionTimeSpan.SecondsPerFractionalTicks;
            _stringWriter.Write(" ");
            EmitValue(db.Fields[2], 0, dt, null);
            _stringWriter.Write(" ");
        }

        private void EmitAnalogWaveform<T>(DataBuilder db, AnalogWaveform<T> value)
        {
            // Yields the two timing values followed by the sample buffer, emitted through field 0
            // at dimension level 1. For example, three samples end with (y0 y1 y2) before the
            // closing parenthesis.
            _stringWriter.Write("(");
            EmitAnalogWaveformTimeFields(db, value.PrecisionTiming);
            EmitValue(db.Fields[0], 1, value.GetBuffer(false).ToArray(), null);
            _stringWriter.Write(")");
        }

        private void EmitAnalogWaveform<T>(DataBuilder db, ComplexWaveform<T> value)
        {
            // Uses the same layout as the analog overload, for complex sample buffers.
            _stringWriter.Write("(");
            EmitAnalogWaveformTimeFields(db, value.PrecisionTiming);
            EmitValue(db.Fields[0], 1, value.GetBuffer(false).ToArray(), null);
            _stringWriter.Write(")");
        }

        private void EmitTimestamp(object data)
        {
            var ts = (PrecisionDateTime)data;
            // The timestamp is split into whole seconds and fraction ticks and written as (seconds
            // fraction), both formatted through the invariant-culture writer.
            ts.ToLabViewTime(out long labviewSeconds, out ulong fractions);
            _stringWriter.Write("(");
            _stringWriter.Write(labviewSeconds);
            _stringWriter.Write(" ");
            _stringWriter.Write(fractions);
            _stringWriter.Write(")");
        }

        private void EmitInteger(object data)
        {
            // Null integer data prints 0; otherwise the boxed value's ToString is written.
            if (data == null)
            {
                _stringWriter.Write("0");
                return;
            }
            _stringWriter.Write(data.ToString());
        }

        private void EmitComplex(object data)
        {
            ComplexNumber complex;
            // Single and double complex values are converted to ComplexNumber. Any other data is
            // cast directly, which throws when it is not a ComplexNumber. The output has the form
            // (real imaginary).
            if (data is ComplexSingle)
            {
                var s = (ComplexSingle)data;
                complex = ComplexNumber.Create(s.Real, s.Imaginary);
            }
            else if (data is ComplexDouble)
            {
                var d = (ComplexDouble)data;
                complex = ComplexNumber.Create(d.Real, d.Imaginary);
            }
            else
            {
                complex = (ComplexNumber) data;
            }
            _stringWriter.Write("(");
            // Boxing to object routes through TextWriter.Write(object), which formats IFormattable
            // values with the writer's invariant culture.
            _stringWriter.Write((object)complex.Real);
            _stringWriter.Write(" ");
            _stringWriter.Write((object)complex.Imaginary);
            _stringWriter.Write(")");
        }

        private void EmitSingle(object data)
        {
            var val = (float)data;
            // Special values are spelled nan, inf and -inf. Finite values use the R round-trip
            // format with the invariant culture.
            if (float.IsNaN(val))
            {
                _stringWriter.Write("nan");
                return;
            }
            if (float.IsInfinity(val))
            {
                if (val < 0)
                {
                    _stringWriter.Write("-");
                }
                _stringWriter.Write("inf");
                return;
            }
            var formatted = string.Format(CultureInfo.InvariantCulture, "{0:R}", val);
            _stringWriter.Write(formatted);
        }

        private void EmitDouble(object data)
        {
            // Null prints 0 for doubles. Other values follow EmitSingle, so negative infinity
            // prints -inf.
            if (data == null)
            {
                _stringWriter.Write("0");
                return;
            }
            var val = (double)data;
            if (double.IsNaN(val))
            {
                _stringWriter.Write("nan");
                return;
            }
            if (double.IsInfinity(val))
            {
                if (val < 0)
                {
                    _stringWriter.Write("-");
                }
                _stringWriter.Write("inf");
                return;
            }

            string formatted = string.Format(CultureInfo.InvariantCulture, "{0:R}", val);
            _stringWriter.Write(formatted);
        }

        private void EmitBooleanValue(Boolean value)
        {
            // Booleans print as lowercase true or false.
            _stringWriter.Write(value ? "true" : "false");
        }

		/// <summary>
		/// Emit representation string of the specified Data Builder. 
		/// </summary>
		/// <param name="db">Data Builder Object.</param>
		/// <param name="includeDot">
		/// 1. include "." or not when emitting the type.
		/// 2. true: emit ".type"; false: emit "type".
		/// </param>
		private void EmitTypeString(DataBuilder db, bool includeDot)
        {
            // A dot prefix is written for every type except enumerations when includeDot is set;
            // the array and cluster emitters remove that dot again. Scalar types are tried before
            // composite ones, and the first emitter that returns true ends the search.
            var type = db.BuilderType;
            if (includeDot && !type.IsEnumeration())
            {
                _stringWriter.Write(".");
            }
            // If type is some non-array type:
            //Functions return with true if  emitted a simple/non-array type
            if (EmitNumericType(type))
            {
                return;
            }
            if (EmitStringType(type))
            {
                return;
            }
            if (EmitBooleanType(type))
            {
                return;
            }
            if (EmitTimestampType(type))
            {
                return;
            }
            if (EmitPathType(type))
            {
                return;
            }

            // If type is a composite type:
            // Functions return with true if  emitted a complex type
            if (EmitArrayType(db, includeDot))
            {
                return;
            }
            if (EmitErrorType(type))
            {
                return;
            }
            if (EmitClusterType(db))
            {
                return;
            }
            if (EmitAnalogWaveformType(db))
            {
                return;
            }
            if (EmitQueueType(db))
            {
                return;
            }
            if (EmitControlReferenceType(db))
            {
                return;
            }
            if (EmitEnumerationType(db))
            {
                return;
            }
            if (EmitEventType(db))
            {
                return;
            }
            if (EmitEventRegistrationRefnumType(db))
            {
                return;
            }
            if (EmitVariantType(db))
            {
                return;
            }
            // This is the last fallback. When the type is not an occurrence either, no type text
            // is written beyond any dot.
            EmitOccurrenceType(db);
        }

        private bool EmitNumericType(ValriTor builderType)
        {
            // Maps each fixed-size numeric type to its name through a chain of tests; the first
            // matching test wins, and nothing is written when none match.
            bool isNumericType = true;
            string typeString = string.Empty;
            if (builderType.IsInt8())
            {
                typeString = "Int8";
            }
            else if (builderType.IsInt16())
            {
                typeString = "Int16";
            }
            else if (builderType.IsInt32())
            {
                typeString = "Int32";
            }
            else if (builderType.IsInt64())
            {
                typeString = "Int64";
            }
            else if (builderType.IsUInt8())
            {
                typeString = "UInt8";
            }
            else if (builderType.IsUInt16())
            {
                typeString = "UInt16";
            }
            else if (builderType.IsUInt32())
            {
                typeString = "UInt32";
            }
            else if (builderType.IsUInt64())
            {
                typeString = "UInt64";
            }
            else if (builderType.IsSingle())
            {
                typeString = "Single";
            }
            else if (builderType.IsDouble())
            {
                typeString = "Double";
            }
            else if (builderType.IsComplexSingle())
            {
                typeString = "ComplexSingle";
            }
            else if (builderType.IsComplexDouble())
            {
                typeString = "ComplexDouble";
            }
            else
            {
                isNumericType = false;
            }
            if (isNumericType)
            {
                _stringWriter.Write(typeString);
            }
            return isNumericType;
        }

        private bool EmitStringType(ValriTor builderType)
        {
            if (builderType.IsString())
            {
                _stringWriter.Write("String");
                return true;
            }
            return false;
        }

        private bool EmitBooleanType(ValriTor builderType)
        {
            if (builderType.IsBoolean())
            {
                _stringWriter.Write("Boolean");
                return true;
            }
            return false;
        }

        private bool EmitTimestampType(ValriTor builderType)
        {
            if (builderType.IsTimestamp())
            {
                _stringWriter.Write("Timestamp");
                return true;
            }
            return false;
        }

        private bool EmitErrorType(ValriTor builderType)
        {
            if (builderType.IsError())
            {
                _stringWriter.Write("ErrorCluster");
                return true;
            }
            return false;
        }

        private bool EmitPathType(ValriTor builderType)
        {
            if (PFTypes.IsPath(builderType))
            {
                _stringWriter.Write("NIPath");
                return true;
            }
            return false;
        }

        private bool EmitArrayType(DataBuilder db, bool includeDot)
        {
            if (db.IsArray)
            {
                ValriTor arrayType = db.BuilderType;
                // Removes the dot EmitTypeString wrote when includeDot is set, so the array type
                // reads a(...) while the element type keeps its own dot.
                ChompStringBuilder(1);
                _stringWriter.Write("a(");
                EmitTypeString(db.Fields[0], includeDot);
                // The dimension count comes from the value's rank when Value is an Array, and
                // otherwise from the type. Each dimension adds " *", so a two-dimensional Int32
                // array prints a(.Int32 * *).
                var dimLevel = (db.Value as System.Array)?.Rank ?? arrayType.GetRank();
                for (int i = 0; i < dimLevel; i++)
                {
                    _stringWriter.Write(" *");
                }
                _stringWriter.Write(")");
                return true;
            }
            return false;
        }

        private bool EmitClusterType(DataBuilder db)
        {
            if (db.IsCluster)
            {
                // Drops the preceding dot, then writes each field as its own declaration line one
                // level deeper. Fields are tagged from the cluster's storage class rather than
                // their own, giving c(, then lines such as e(.Int32 local4), then a closing
                // parenthesis at the cluster's indentation.
                ChompStringBuilder(1);
                _stringWriter.Write("c(\n");
                ++_tabDepth;
                foreach (DataBuilder dataBuilder in db.Fields)
                {
                    var direction = db.StorageClass == StorageClass.Constant ?
                                                                        "ce" :
                                                                        "e";
                    EmitDataBuilder(dataBuilder, direction);
                }
                --_tabDepth;
                EmitTabs();
                _stringWriter.Write(")");
                return true;
            }
            return false;
        }
        private bool EmitAnalogWaveformType(DataBuilder db)
        {
            const string analogWaveformTypeString = "AnalogWaveform";
            if (db.BuilderType.IsAnalogWaveform())
            {
                // The sample type is written in its inline serialized form between angle brackets
                // after AnalogWaveform.
                var subType = DataTypeSerializationDictionaryHelpers.GetInlineTypeString(db.BuilderType.GetAnalogWaveformSampleType());

                _stringWriter.Write(analogWaveformTypeString + "<" + subType + ">");
                return true;
            }
            return false;
        }
        private bool EmitQueueType(DataBuilder db)
        {
            if (PFTypes.IsQueue(db.BuilderType))
            {
                _stringWriter.Write("QueueRefNum<");
                // The element type is written with its dot inside the angle brackets, for example
                // QueueRefNum<.Int32>.
                EmitTypeString(db.Fields[0], true);
                _stringWriter.Write(">");
                return true;
            }
            return false;
        }
        private bool EmitControlReferenceType(DataBuilder db)
        {
            if (ValriTorDotNetExtensions.IsControlReference(db.BuilderType))
            {
                // The feature toggle decides which refnum type name is written for control
                // references.
                if (VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled)
                {
                    _stringWriter.Write("JavaScriptRefNum");
                }
                else
                {
                    _stringWriter.Write("ControlRefNum");
                }
                
                return true;
            }
            return false;
        }
        private bool EmitEnumerationType(DataBuilder db)
        {
            ValriTor type = db.BuilderType;
            if (type.IsEnumeration())
            {
                // The backing integer type comes from the first field and selects Enum8, Enum16 or
                // Enum32; any other backing type throws NotImplementedException.
                ValriTor backingType = db.Fields[0].BuilderType;
                if (backingType.IsUInt8())
                {
                    _stringWriter.Write("Enum8(");
                }
                else if (backingType.IsUInt16())
                {
                    _stringWriter.Write("Enum16(");
                }
                else if (backingType.IsUInt32())
                {
                    _stringWriter.Write("Enum32(");
                }
                else
                {
                    throw new NotImplementedException("'" + backingType.GetName() + "' type is currently not supported for an enumeration in ViaStreamBuilder.cs:EmitEnumerationType");
                }
                var members = type.GetMembers();
                string val = string.Empty;
                // Each member name is double-quoted with embedded double quotes escaped, and
                // members are separated by single spaces. For example, members Low and Big"One
                // with a UInt8 backing give Enum8("Low" "Big\"One").
                for (int itemIndex = 0; itemIndex < members.Count; itemIndex++)
                {
                    var item = members.ElementAt(itemIndex).GetName();
                    item = item.Replace("\"", "\\\"");
                    item = "\"" + item + "\"";

                    if (itemIndex != members.Count - 1)
                    {
                        item += " "; // add space except for the last item in the list
                    }
                    val += item;
                }
                _stringWriter.Write(val);
                _stringWriter.Write(")");
                return true;
            }
            return false;
        }

        private bool EmitEventType(DataBuilder db)
        {
            if (db.BuilderType.IsEvent())
            {
                _stringWriter.Write("UserEventRefNum<");
                // Without fields the user event has no element type and prints UserEventRefNum<>.
                if (db.Fields != null)
                {
                    EmitTypeString(db.Fields[0], true);
                }
                _stringWriter.Write(">");
                return true;
            }
            return false;
        }

        private bool EmitEventRegistrationRefnumType(DataBuilder db)
        {
            if (EventDataTypes.IsEventRegistrationRefnum(db.BuilderType))
            {
                // Writes each field as a type-only line without a name, one level deeper, inside
                // EventRegRefNum<c( ... )>.
                _stringWriter.Write("EventRegRefNum<c(\n");
                ++_tabDepth;
                foreach (DataBuilder dataBuilder in db.Fields)
                {
                    var direction = db.StorageClass == StorageClass.Constant ?
                            "ce" :
                            "e";
                    EmitDataBuilder(dataBuilder, direction, false);
                }
                --_tabDepth;
                EmitTabs();
                _stringWriter.Write(")>");
                return true;
            }
            return false;
        }

        private bool EmitVariantType(DataBuilder db)
        {
            ValriTor type = db.BuilderType;
            if (type.IsVariant())
            {
                _stringWriter.Write("Variant");
                return true;
            }
            return false;
        }

        private bool EmitOccurrenceType(DataBuilder db)
        {
            // Returns false and writes nothing when the type is not an occurrence.
            if (db.BuilderType.IsOccurrence())
            {
                _stringWriter.Write("Occurrence");
                return true;
            }
            return false;
        }

		/// <summary>
		/// Emit comment.
		/// </summary>
		/// <param name="comment">Comment string.</param>
		private void EmitComment(string comment)
        {
            // Appends a line comment after the declaration; EmitDataBuilder writes the newline
            // that ends it.
            _stringWriter.Write(" // ");
            _stringWriter.Write(comment);
        }

		/// <summary>
		/// Dispose resources in the writer.
		/// </summary>
		public void Dispose()
        {
            // Follows the standard dispose pattern, with Dispose(true) closing the writer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After this, any further write through _stringWriter throws
                // ObjectDisposedException, so the instance can produce no more text.
                _stringWriter?.Close();
            }
        }
    }
}
