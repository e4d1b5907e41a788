// Written new: declared nowhere in the tree; the pipeline steps (DecomposeStep, ProcessingContextStep, ReconciliationStep), DataCollection and the queryable-graph helpers call these members; DefaultPipelineDataProcessor implements it.
using System.Collections.Generic;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The graph's data processor, as the pipeline steps and data collections see it.
    /// </summary>
    internal interface IDataProcessor
    {
        string LogCategory { get; }
        Dispatcher Dispatcher { get; }
        bool IsProcessingDataOnUIThread { get; }
        BufferCollection GetRawData(int plotIndex);
        IEnumerable<object> SplitDataSource(object dataSource);
        void ClearDataSource();
        void OnProcessedDataTypeChange();
        void UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata);
        void ReceiveDecomposedObservedData(DecomposeStep source, IList<IBuffer> buffers);
    }
}
