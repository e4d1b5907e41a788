/*
 * Builds, at compile time, the parameter-block cluster that an RXE syscall receives, from fixed
 * per-syscall field layouts. The static constructor fills two read-only tables once. One holds,
 * for each syscall, an ordered list of field codes that may contain ClusterStart/ClusterEnd
 * brackets and an optional by-ref bit; the other maps each leaf code to a built-in data type.
 * CreateParamBlock walks one syscall's list, adding typed fields to a global cluster and nesting
 * sub-clusters with a stack. It also collects each leaf field's data builder, twice when by-ref,
 * for later matching against link terminals.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
    using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// VI Compiler RXE SysCall Cluster helper
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
    public static class RXESysCallClusterHelper
    {
        /// <summary>
        /// Only ByRefMask is a real bit; the other members take the default sequential values 0
        /// through 16. A code is therefore one base value, optionally plus 0x100, and OR-ing
        /// several base members together produces whatever member has the combined number rather
        /// than a set of flags.
        /// </summary>
        [Flags]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1008:EnumsShouldHaveZeroValue",
            MessageId = "2#",
            Justification = "Only second byte is flags, but forced to mark enum as flags attribute")]
        private enum ClusterFieldType : int
        {
            /// <summary>
            /// SByte is 0, so a code of plain ByRefMask (0x100) would decode to SByte once the
            /// by-ref bit is removed.
            /// </summary>
            SByte,
            UByte,
            UByteArray,
            Boolean,
            SWord,
            SWordArray,
            UWord,
            UWordArray,
            SLong,
            SLongArray,
            ULong,
            Single,
            Double,
            String,
            StringArray,
            /// <summary>
            /// ClusterStart and ClusterEnd are structural markers, not fields; they have no entry
            /// in the real-type map and are handled before any type lookup.
            /// </summary>
            ClusterStart,
            ClusterEnd,

            /// <summary>
            /// Base values stay below 0x100, so this bit never collides with a base code, and
            /// subtracting 256 from a marked code recovers the base value exactly.
            /// </summary>
            ByRefMask = 0x100,
        }

        /// <summary>
        /// Keyed by syscall; each list's order is the order in which fields are added to the
        /// parameter block, so reordering entries changes the cluster layout.
        /// </summary>
        private static readonly Dictionary<RxeSysCall, List<ClusterFieldType>> _clusterDefinitions =
            new Dictionary<RxeSysCall, List<ClusterFieldType>>();
        /// <summary>
        /// Covers every leaf code except the two markers; a base code missing from this map makes
        /// CreateParamBlock throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ClusterFieldType, IDataType> _clusterTypeToRealType =
            new Dictionary<ClusterFieldType, IDataType>();

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static RXESysCallClusterHelper()
        {
            // Dictionary.Add throws on a duplicate key, so registering a syscall twice would make
            // the type initializer fail and the whole class unusable.
            _clusterDefinitions.Add(RxeSysCall.FileOpenRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.UByte, ClusterFieldType.String, ClusterFieldType.ULong
                });
            // The last entry ORs to 0x100 | (2 | 8) = 0x10A, so it is decoded as by-ref with base
            // value 10, ULong, and built as a UInt32 field.
            _clusterDefinitions.Add(RxeSysCall.FileOpenWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.UByte, ClusterFieldType.String,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UByteArray | ClusterFieldType.SLong
                });
            _clusterDefinitions.Add(RxeSysCall.FileOpenAppend,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.UByte, ClusterFieldType.String, ClusterFieldType.ULong
                });
            // ByRefMask | UByte is 0x101, so the second field is a by-ref Byte; the last entry
            // decodes to a by-ref ULong as in FileOpenWrite.
            _clusterDefinitions.Add(RxeSysCall.FileRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.ByRefMask | ClusterFieldType.UByte, ClusterFieldType.String,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UByteArray | ClusterFieldType.SLong
                });
            // The third entry ORs to 0x100 | (1 | 4 | 8) = 0x10D, base value 13, which is String,
            // so it becomes a by-ref String field.
            _clusterDefinitions.Add(RxeSysCall.FileWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UByte,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UByte | ClusterFieldType.SWord |
                        ClusterFieldType.SLong,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UByteArray | ClusterFieldType.SLong
                });
            // Only two fields; a list may be any length, including a single field as in
            // GetStartTick below.
            _clusterDefinitions.Add(RxeSysCall.FileClose,
                new List<ClusterFieldType> { ClusterFieldType.UWord, ClusterFieldType.UByte });
            _clusterDefinitions.Add(RxeSysCall.FileResolveHandle,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.UByte, ClusterFieldType.Boolean, ClusterFieldType.String
                });
            _clusterDefinitions.Add(RxeSysCall.FileRename,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UWord, ClusterFieldType.String, ClusterFieldType.String
                });
            _clusterDefinitions.Add(RxeSysCall.FileDelete,
                new List<ClusterFieldType> { ClusterFieldType.UWord, ClusterFieldType.String });
            _clusterDefinitions.Add(RxeSysCall.SoundPlayFile,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String, ClusterFieldType.Boolean, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.SoundPlayTone,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UWord, ClusterFieldType.UWord,
                    ClusterFieldType.UByte, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.SoundGetState,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.SoundSetState,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.UByte
                });
            // ClusterStart...ClusterEnd groups the two SWord values into a nested cluster, so the
            // top cluster holds SByte, a sub-cluster, String and ULong in that order.
            _clusterDefinitions.Add(RxeSysCall.DrawText,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, 
                    ClusterFieldType.ClusterStart,
                    ClusterFieldType.SWord, ClusterFieldType.SWord,
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.String, 
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.DrawPoint,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.ULong
                });
            // Two sibling sub-clusters are opened and closed in turn, and after each ClusterEnd
            // fields go back to the top cluster; the terminal list gets six entries (SByte, four
            // SWord, ULong), with no entries for the sub-clusters.
            _clusterDefinitions.Add(RxeSysCall.DrawLine,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.DrawCircle,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.UByte, 
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.DrawRect,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd, 
                    ClusterFieldType.ULong
                });
            // Same point-like sub-cluster pattern as the draw calls, followed by a String, an
            // Int32 array and a UInt32.
            _clusterDefinitions.Add(RxeSysCall.DrawPicture,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UByte, 
                    ClusterFieldType.ClusterStart, 
                    ClusterFieldType.SWord, ClusterFieldType.SWord, 
                    ClusterFieldType.ClusterEnd,
                    ClusterFieldType.String, 
                    ClusterFieldType.SLongArray,
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.SetScreenMode,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.CommLSWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte,
                    ClusterFieldType.UByte,
                    ClusterFieldType.UByteArray,
                    ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.CommLSRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte,
                    ClusterFieldType.UByte,
                    ClusterFieldType.UByteArray,
                    ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.CommLSCheckStatus,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.MessageWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.String
                });
            _clusterDefinitions.Add(RxeSysCall.MessageRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.Boolean, ClusterFieldType.String
                });
            _clusterDefinitions.Add(RxeSysCall.CommBTCheckStatus,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.CommBTWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.UByteArray
                });
            _clusterDefinitions.Add(RxeSysCall.CommBTOnOff,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.Boolean
                });
            _clusterDefinitions.Add(RxeSysCall.CommBTConnection,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.String, ClusterFieldType.SByte
                });
            _clusterDefinitions.Add(RxeSysCall.GetStartTick,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.RandomNumber,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SWord
                });
            _clusterDefinitions.Add(RxeSysCall.ReadButton,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.Boolean,
                    ClusterFieldType.UByte, ClusterFieldType.Boolean
                });
            _clusterDefinitions.Add(RxeSysCall.KeepAlive,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.IOMapRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String, ClusterFieldType.UWord,
                    ClusterFieldType.ULong, ClusterFieldType.UByteArray
                });
            _clusterDefinitions.Add(RxeSysCall.IOMapWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String, ClusterFieldType.UWord, ClusterFieldType.UByteArray
                });
            _clusterDefinitions.Add(RxeSysCall.ColorSensorRead,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.UByte, ClusterFieldType.UByte,
                    ClusterFieldType.UWordArray, ClusterFieldType.UWordArray,
                    ClusterFieldType.SWordArray, ClusterFieldType.Boolean
                });
            _clusterDefinitions.Add(RxeSysCall.ReadSemData,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UByte, ClusterFieldType.UByte
                });
            _clusterDefinitions.Add(RxeSysCall.WriteSemData,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.UByte, ClusterFieldType.UByte, ClusterFieldType.UByte, ClusterFieldType.UByte
                });
            // ByRefMask | UWord is 0x106, decoded as a by-ref UInt16, so this field appears twice
            // in the terminal list.
            _clusterDefinitions.Add(RxeSysCall.ComputeCalibValue,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String,
                    ClusterFieldType.ByRefMask | ClusterFieldType.UWord
                });
            _clusterDefinitions.Add(RxeSysCall.UpdateCalibCacheInfo,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String, ClusterFieldType.UWord, ClusterFieldType.UWord
                });
            _clusterDefinitions.Add(RxeSysCall.DatalogWrite,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String
                });
            _clusterDefinitions.Add(RxeSysCall.DatalogGetTimes,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.ULong, ClusterFieldType.ULong
                });
            _clusterDefinitions.Add(RxeSysCall.SetSleepTimeout,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.ULong
                });
            // ByRefMask | StringArray is 0x10E, decoded as a by-ref one-dimensional string array.
            _clusterDefinitions.Add(RxeSysCall.ListFiles,
                new List<ClusterFieldType>
                {
                    ClusterFieldType.SByte, ClusterFieldType.String,
                    ClusterFieldType.ByRefMask | ClusterFieldType.StringArray
                });

            // Single and Double are mapped here even though no syscall list above uses them.
            _clusterTypeToRealType.Add(ClusterFieldType.String, BuiltinDataType.String);
            _clusterTypeToRealType.Add(ClusterFieldType.StringArray, BuiltinDataType.StringArray1D);
            _clusterTypeToRealType.Add(ClusterFieldType.Double, BuiltinDataType.Double);
            _clusterTypeToRealType.Add(ClusterFieldType.Single, BuiltinDataType.Single);
            _clusterTypeToRealType.Add(ClusterFieldType.ULong, BuiltinDataType.UInt32);
            _clusterTypeToRealType.Add(ClusterFieldType.SLong, BuiltinDataType.Int32);
            _clusterTypeToRealType.Add(ClusterFieldType.SLongArray, BuiltinDataType.Int32Array1D);
            _clusterTypeToRealType.Add(ClusterFieldType.UWord, BuiltinDataType.UInt16);
            _clusterTypeToRealType.Add(ClusterFieldType.UWordArray, BuiltinDataType.UInt16Array1D);
            _clusterTypeToRealType.Add(ClusterFieldType.SWord, BuiltinDataType.Int16);
            _clusterTypeToRealType.Add(ClusterFieldType.SWordArray, BuiltinDataType.Int16Array1D);
            _clusterTypeToRealType.Add(ClusterFieldType.Boolean, BuiltinDataType.Boolean);
            _clusterTypeToRealType.Add(ClusterFieldType.UByte, BuiltinDataType.Byte);
            _clusterTypeToRealType.Add(ClusterFieldType.SByte, BuiltinDataType.SByte);
            _clusterTypeToRealType.Add(ClusterFieldType.UByteArray, BuiltinDataType.ByteArray1D);
        }

        /// <summary>
        /// Create an IR tree for a param block for a given syscall
        /// </summary>
        /// <param name="modBuilder">Module builder for the module where this code is to go.</param>
        /// <param name="syscall">The syscall that we want to generate a cluster for.</param>
        /// <param name="terminalMatchingDBList">Gathers data builders create for matching with link terminals.
        /// Should be added to the terminal matching list.</param>
        /// <returns>A data builder representing the cluster for the syscall.</returns>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Param",
            Justification = "TODO")]
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "syscall",
            Justification = "TODO")]
        public static DataBuilder CreateParamBlock(
            ModuleBuilder modBuilder,
            RxeSysCall syscall,
            out List<DataBuilder> terminalMatchingDBList)
        {
            // Assigned first so the out list exists and is filled in the same order as fields are
            // added.
            terminalMatchingDBList = new List<DataBuilder>();
            
            // The same cluster data type is used for the top-level cluster and for every nested
            // sub-cluster.
            var helperAResultType = BuiltinDataType.FromType(typeof(RXESysCallCluster));
            // The indexer throws KeyNotFoundException for a syscall with no registered layout.
            List<ClusterFieldType> sysCallCluster = _clusterDefinitions[syscall];

            // The returned value is always this top cluster; nested clusters end up inside it only
            // through MoveGlobalToCluster.
            DataBuilder strTopCluster = modBuilder.DefineGlobal(helperAResultType, null);
            DataBuilder curCluster = strTopCluster;
            // The stack's top is always the cluster currently receiving fields, so nested groups
            // close back into the right parent.
            Stack<DataBuilder> clusterStack = new Stack<DataBuilder>();
            clusterStack.Push(strTopCluster);

            foreach (ClusterFieldType dataType in sysCallCluster)
            {
                // A new global cluster is defined and pushed, and later fields go into it until
                // the matching ClusterEnd.
                if (dataType == ClusterFieldType.ClusterStart)
                {
                    curCluster = modBuilder.DefineGlobal(helperAResultType, null);
                    clusterStack.Push(curCluster);
                }
                else if (dataType == ClusterFieldType.ClusterEnd)
                {
                    // The finished sub-cluster is kept before popping so it can be moved into the
                    // parent that Peek then exposes.
                    var subCluster = curCluster;
                    clusterStack.Pop();
                    // An unbalanced ClusterEnd at top level pops the top cluster and leaves the
                    // stack empty, so Peek throws InvalidOperationException.
                    curCluster = clusterStack.Peek();
                    // The sub-cluster is placed in its parent at this point, after any parent
                    // fields already added, which keeps the list order as the field order.
                    modBuilder.MoveGlobalToCluster(subCluster, curCluster);
                }
                else
                {
                    bool byref = false;
                    ClusterFieldType checkType;
                    // Example: for ComputeCalibValue's third code, 0x106 & 0x100 equals 0x100, so
                    // byref is set and checkType becomes 0x106 - 256 = 6, UWord.
                    if ((dataType & ClusterFieldType.ByRefMask) == ClusterFieldType.ByRefMask)
                    {
                        byref = true;
                        checkType = dataType - 256;
                    }
                    else
                    {
                        checkType = dataType;
                    }

                    // Markers never reach here, so only leaf base codes are looked up; the real
                    // type sets the field's data type in the cluster.
                    var realType = _clusterTypeToRealType[checkType];
                    // The field goes into whichever cluster is current, either the top cluster or
                    // an open sub-cluster.
                    var fieldToMove = curCluster.AddField(realType);
                    
                    // The added DB is for a terminal, so we have to add it to the list
                    // of terminal DBs that will go into the terminal matching list later
                    terminalMatchingDBList.Add(fieldToMove);

                    // Example: FileWrite yields seven terminal entries: UWord once, then the
                    // by-ref Byte, String and UInt32 twice each, in adjacent pairs.
                    if (byref)
                    {
                        // By-ref fields are used as both inputs and outputs, so we have to add
                        // the DB a second time so that it will matched to two terminals
                        terminalMatchingDBList.Add(fieldToMove);
                    }
                }
            }

            // If a ClusterStart is never closed, its sub-cluster is never moved into the top
            // cluster, yet this still returns the top cluster.
            return strTopCluster;
        }
    }
}
