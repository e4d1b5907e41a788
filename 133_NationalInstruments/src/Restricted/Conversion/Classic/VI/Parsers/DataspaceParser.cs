using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    /// <summary>
    /// Class used to parse a dataspace.
    /// </summary>
    public class DataspaceParser : IBaseDataspaceTypeVisitor
    {
        /// <param name="reader">The EndianBinaryReader with the data to be parsed. The position should be set to the start of the Dataspace.</param>
        /// <param name="dataspace">The object that will be populated by this parser.</param>
        /// <param name="consolidatedTypes">The consolidated types that describe the dataspace.</param>
        /// <param name="errorLog">The error log to write errors into.</param>
        /// <param name="version">The LabVIEW version for which reading semantics will be applied.</param>
        public DataspaceParser(EndianBinaryReader reader, Dataspace dataspace, TypeList consolidatedTypes, IMessageLog errorLog,
            LabVIEWVersion version)
        {
            _errorLog = errorLog;
            _reader = reader;
            _dataspace = dataspace;
            _consolidatedTypes = consolidatedTypes;
            _version = version;
        }

        public BaseDataspaceTypeVisitorResult NormalValue(DataspaceType type)
        {
            _dataspace.Entries.Add(new DataspaceEntry() { Value = ValueUnflattener.UnflattenValueOfType(type.Type, _reader, _consolidatedTypes, _reader.Host, _errorLog, _version), Type = type });
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        public BaseDataspaceTypeVisitorResult DefaultDefaultValue(DataspaceType type)
        {
            _dataspace.Entries.Add(new DataspaceEntry() { Value = null, Type = type });
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        public BaseDataspaceTypeVisitorResult BeginSpecialCluster(DataspaceType type)
        {
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        public BaseDataspaceTypeVisitorResult SpecialClusterElement(BaseType clusterElementType, int clusterElementIndex)
        {
            ValueUnflattener.UnflattenValueOfType(clusterElementType, _reader, _consolidatedTypes, _reader.Host, _errorLog, _version);
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        public BaseDataspaceTypeVisitorResult EndSpecialCluster(DataspaceType type)
        {
            _dataspace.Entries.Add(new DataspaceEntry() { Value = null, Type = type });
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        public BaseDataspaceTypeVisitorResult NonDataValue(DataspaceType type)
        {
            _dataspace.Entries.Add(new DataspaceEntry() { Value = null, Type = type });
            return BaseDataspaceTypeVisitorResult.Continue;
        }

        #region Data

        private readonly IMessageLog _errorLog;
        private readonly EndianBinaryReader _reader;
        private readonly Dataspace _dataspace;
        private readonly TypeList _consolidatedTypes;
        private readonly LabVIEWVersion _version;

        #endregion
    }
}
