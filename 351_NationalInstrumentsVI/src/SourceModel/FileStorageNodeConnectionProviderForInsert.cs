/*
 * Scores a node 1.0 when its exact runtime type appears in a fixed list of file I/O node types and
 * 0.0 otherwise. For such nodes it supplies a chained terminal selector in which the file-storage
 * strategy, keyed on path and byte-stream refnum terminals, runs ahead of the inherited
 * strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    [ExportConnectionProviderForInsert("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", null)]
    internal class FileStorageNodeConnectionProviderForInsert : DefaultTerminalProvider
    {
        private readonly List<Type> _fileNodes = new List<Type>()
        {
            typeof(OpenOrCreateOrReplaceFile),
            typeof(CloseFile),
            typeof(ReadFromBinaryFile),
            typeof(ReadFromMeasurementFile),
            typeof(ReadFromTextFile),
            typeof(WriteToBinaryFile),
            typeof(WriteToMeasurementFile),
            typeof(WriteToTextFile),
            typeof(FormatIntoFile),
            typeof(ScanFromFile),
            typeof(GetFileSize),
            typeof(SetFileSize),
            typeof(GetFilePosition),
            typeof(SetFilePosition)
        };
        public FileStorageNodeConnectionProviderForInsert()
        {
        }
        public override double GetMatchScoreForTerminals(Node node)
        {
            // List.Contains compares exact types, so a subclass of a listed node type still scores
            // 0.0.
            if (!_fileNodes.Contains(node.GetType()))
            {
                return 0.0;
            }
            return 1.0;
        }
        protected override ITerminalSelector GetTerminalSelectorStrategies()
        {
            // The file-storage strategy is tried first; the base selectors handle types it does
            // not pick.
            return new ChainedTerminalSelectorStrategy(new FileStorageNodeTerminalSelectorStrategy(), base.GetTerminalSelectorStrategies());
        }
    }
}
