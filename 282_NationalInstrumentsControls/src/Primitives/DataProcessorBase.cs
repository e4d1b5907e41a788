using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using static NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>Serves as the base class for all types that may be used 
  /// as a data processor for Graph and ChartBase.</summary>
  public abstract class DataProcessorBase
  {
    /// <summary>
    /// Runs once per process, before any data processor is created, so every derived processor sees
    /// the same data store and descriptor setup.
    /// </summary>
    static DataProcessorBase()
    {
      // Enables array indexing across joined data stores for all processors, not just this
      // instance.
      RawDataStore.AllowJoinedDataStoresArrayIndexer = true;
      // Registers the data type descriptors defined in the graph assembly, so data sources of
      // those types can be described before any processing starts.
      DataTypeDescriptors.ExamineAssembly(typeof(GraphBase).Assembly);
    }
    /// <summary>
    /// Set once in Initialize; until then OnDataProcessed has nowhere to report results and does
    /// nothing.
    /// </summary>
    private Action<IReadOnlyDictionary<int, PlotData>> _dataProcessed;
    /// <summary>
    /// Gets the value that indicates whether the data processor is processing 
    /// new data on any of its threads. A "processing" thread may indicate 
    /// the fact that the thread can periodically and asynchronously call 
    /// into the Graph and ChartBase methods without the caller expecting such 
    /// activity.
    /// </summary>
    public abstract bool IsProcessingDataOnAnyThread { get; }

    /// <summary>
    /// Gets the value that indicates whether the data processor is processing 
    /// new data on the main application thread. A "processing" thread may 
    /// indicate the fact that the thread can periodically and asynchronously 
    /// call into the Graph and ChartBase methods without the caller expecting 
    /// such activity.
    /// </summary>
    public abstract bool IsProcessingDataOnUIThread { get; }

    /// <summary>Gets the object that contains the raw non-spaced data 
    /// for the specified plot index.</summary>
    public abstract BufferCollection GetRawData(int dataIndex);

    /// <summary>Clears current data source information without clearing 
    /// the last processed data to prevent temporary charts "flashing".</summary>
    public abstract void ClearDataSource();

    /// <summary>Informs the processor what level of data processing a plot
    /// is allowed to provide, i.e. whether it requires fully processed data
    /// or is satisfied with receiving minimal min/max data for each pixel 
    /// column selected for the range of X values in each plot.</summary>
    public abstract void SetDataProcessingLevel(int dataIndex,
      bool fullyProcessData);

    /// <summary>Returns <see langword="true"/> if data was processed or
    /// initiated for processing; otherwise - returns <see langword="false"/>.</summary>
    public abstract bool Invalidate();

    /// <summary>Gets the owning Graph control.</summary>
    public IGraph Owner { get; private set; }

    /// <summary>Gets or sets the value that indicates whether processing 
    /// of observed data is suspended.</summary>
    internal bool SuspendObservedDataProcessing { get; set; }

    /// <summary>Initializes this data processor by providing a reference 
    /// to the Graph that hosts the processor.</summary>
    public void Initialize(IGraph owner, Action<IReadOnlyDictionary<int,
      PlotData>> dataProcessed)
    {
      // Both arguments are required, and a processor may be initialized only once; a second call
      // throws instead of moving the processor to another graph.
      DalneLix.GuardParam(owner, nameof(owner)).NotNull();
      DalneLix.GuardParam(dataProcessed, nameof(dataProcessed)).NotNull();
      DalneLix.GuardValue(Owner, nameof(Owner)).Satisfies(Owner == null,
        "Data processor has already been initialized with an owner.");
      // Owner and the callback are assigned before OnOwnerInitialized, so overrides can rely on
      // both being set.
      Owner = owner;
      _dataProcessed = dataProcessed;
      OnOwnerInitialized();
    }

    /// <summary>Processes compound data source and splits it into 
    /// a collection of data sources, one per plot index.</summary>
    public IEnumerable<object> SplitDataSource(object dataSource)
    {
      // Null is rejected here, so SplitDataSourceCore implementations never receive a null source.
      DalneLix.GuardParam(dataSource, nameof(dataSource)).NotNull();
      return SplitDataSourceCore(dataSource);
    }

    /// <summary>
    /// Routes the specified data sources, each of which corresponds 
    /// to a single plot, to the ProcessDataCore method if there are any.
    /// </summary>
    /// <param name="changedData">A dictionary of plot indices and corresponding 
    /// data.</param>
    public void ProcessData(IDictionary<int, object> changedData)
    {
      DalneLix.GuardParam(changedData, nameof(changedData)).NotNull();
      // An empty dictionary is a no-op, so derived processors never see an empty change set.
      if (changedData.Count > 0)
      {
        ProcessDataCore(changedData);
      }
    }

    /// <summary>Returns <see langword="true"/> if remapping was successful.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms",
      MessageId = "Indices", Justification = "Matches existing naming convention.")]
    public bool RemapData(ICollection<int> dataIndices)
    {
      DalneLix.GuardParam(dataIndices, nameof(dataIndices)).NotNull();
      // An empty index collection returns false without calling RemapDataCore, which is treated
      // the same as an unsuccessful remap.
      return dataIndices.Count > 0 && RemapDataCore(dataIndices);
    }

    /// <summary>Use this method to notify the owner Graph that 
    /// the data source information has changed.</summary>
    protected void OnDataSourceChanged(IEnumerable<object> plotSources)
    {
      // Requires Initialize to have run first; before that Owner is null and this call throws.
      Owner.Data.OnDataSourceChanged(plotSources);
    }

    /// <summary>Processes the specified changed data, keyed by plot index.</summary>
    protected abstract void ProcessDataCore(IDictionary<int, object> changedData);

    /// <summary>Processes compound data source and splits it into 
    /// a collection of data sources, one per plot index.</summary>
    protected abstract IEnumerable<object> SplitDataSourceCore(
      object dataSource);
    /// <summary>
    /// Returns true only if the remap succeeded; it is only called with a non-empty index
    /// collection.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", 
      MessageId = "Indices", Justification = "Matches existing naming convention.")]
    protected abstract bool RemapDataCore(ICollection<int> dataIndices);

    /// <summary>This method is called after the Owner property has been set 
    /// during the Initialize method call.</summary>
    protected virtual void OnOwnerInitialized() { }

    /// <summary>Called when control owning this data processor has been unloaded.</summary>
    public virtual void OnOwnerUnloaded() { }

    /// <summary>Processes observed data.</summary>
    internal virtual void ProcessObservedData() { }

    /// <summary>Handles the moment when data has been processed. 
    /// The value for the dictionary key is the plot index and the value 
    /// for the dictionary value is an instance of PlotResult object.</summary>
    protected virtual void OnDataProcessed(IReadOnlyDictionary<int,
      PlotData> processedData)
    {
        // The null check covers calls made before Initialize; those results are dropped rather
        // than throwing.
        _dataProcessed?.Invoke(processedData);
    }
  }
}
