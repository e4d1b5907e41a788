using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// PluginDDO class is a dedicated subclass of DataDisplay to manage data display objects (controls) 
    /// that are not supported by LabVIEW such as activeX objects and .NET controls.
    /// </summary>
    [ClassID(ClassID.PluginDDO)]
    public class PluginDDO : DataDisplay
    {
        /// <summary>
        /// LoadName
        /// </summary>
        [HeapTagName(HeapTagName.PluginLoadProcName)]
        [TagDataType( TagDataType.String)]
        public string LoadName { get; set; }

        /// <summary>
        /// StringResourceIndex
        /// </summary>
        [HeapTagName(HeapTagName.PluginData)]
        [TagDataType( TagDataType.Int32)]
        public int StringResourceIndex { get; set; }

        /// <summary>
        /// Additional information
        /// </summary>
        [HeapTagName(HeapTagName.VTblPtr)]
        [TagDataType( TagDataType.FirstType)]
        public bool TablePointer { get; set; }

        /// <summary>
        /// Dll to load for control
        /// </summary>
        [HeapTagName(HeapTagName.PluginDLLName)]
        [TagDataType( TagDataType.String)]
        public string DllName { get; set; }

        /// <summary>
        /// DataspaceOffset
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType( TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// DataspaceTypeIndex
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType( TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// ClassName - name of the class of the control
        /// </summary>
        [HeapTagName(HeapTagName.ClassName)]
        [TagDataType( TagDataType.String)]
        public string ClassName { get; set; }

        /// <summary>
        /// Instance id - not used
        /// </summary>
        [HeapTagName(HeapTagName.Instance)]
        [TagDataType( TagDataType.IgnoredInt32)]
        public int Instance { get; set; }
    }
}
