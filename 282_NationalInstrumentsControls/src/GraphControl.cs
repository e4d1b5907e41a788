using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Defines the settings for data collection, updates, and rendering,
    /// in addition to the information necessary to analyze and
    /// present that data to the operator.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [DefaultProperty("DataSource")]
    public abstract class GraphBase : InitializingControl, IGraphBase, IGraph
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphBase"/>
        /// class.
        /// </summary>
        /// <param name="dataProcessor">The data processor.</param>
        protected GraphBase(DataProcessorBase dataProcessor)
        {
            // The processor is checked before anything else, since InitializeInstance sets its
            // Owner.
            dataProcessor.GuardParam("dataProcessor").NotNull();

            _privateBackingFieldForProperty_DataProcessor = dataProcessor;
            _privateBackingFieldForProperty_Data = new DataCollection();

            IsTabStop = false;

            // This runs after both backing fields are assigned, because it uses Data and
            // DataProcessor.
            InitializeInstance();
        }
        
        private void InitializeInstance()
        {
            Data.CollectionChanging += OnDataCollectionChanging;
            DataProcessor.Initialize(this, ReceiveData);
        }

        private static void InitializeType()
        {
            DataTypeDescriptors.ExamineAssembly(typeof(GraphBase).Assembly);
        }

        #region State Logic And Helpers
        private const string LogCategory = "Graph Control";

        private Dictionary<int, object> _delayedChangedData;

        /// <summary>
        /// Prepares the plots to receive new data, such as creating the plots that the data needs.
        /// </summary>
        /// <param name="plotData">The new data of each updated plot, by plot index.</param>
        protected abstract void PrepareForData(Dictionary<int, object> plotData);

        /// <summary>
        /// Refreshes the graph control by reprocessing the data of every plot in the graph.
        /// </summary>
        public void Refresh()
        {
            // Returns early while the processor is busy, so a refresh requested during processing
            // is dropped rather than queued.
            if (IsProcessingData)
            {
                return;
            }

            var dataSource = DataSource;
            // With a data source, the collection is rebuilt from the source. Without one, every
            // existing plot is reprocessed from its current data.
            if (dataSource != null)
            {
                Data.SetDataSource(dataSource, DataProcessor);
            }
            else
            {
                // An empty collection yields an empty index array, and an empty update is still
                // passed to the processor.
                var plotIndices = Enumerable.Range(0, Data.Count).ToArray();
                ReprocessData(plotIndices);
            }
        }

        /// <summary>
        /// Notifies the object that initialization is beginning.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "BeginInit", Justification = "TODO")]
        public override void BeginInit()
        {
            base.BeginInit();

            // A second BeginInit keeps the existing dictionary, so changes already collected are
            // not lost. Calls are not counted, which means the first EndInit releases everything.
            if (ReferenceEquals(_delayedChangedData, null))
            {
                Log.Info(LogCategory, "BeginInit: delaying processing of Data updates.");
                _delayedChangedData = new Dictionary<int, object>();
            }
            else
            {
                Log.Warning(LogCategory, "BeginInit: called more than once.");
            }
        }

        /// <summary>
        /// Notifies the object that initialization is complete.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "EndInit", Justification = "TODO")]
        public override void EndInit()
        {
            base.EndInit();

            // A null dictionary here means BeginInit was not called first, so nothing is processed
            // and only a warning is logged.
            if (!ReferenceEquals(_delayedChangedData, null))
            {
                // The field is cleared before processing so that data changes raised while
                // processing are handled immediately instead of being added to the dictionary
                // being processed.
                var changedData = _delayedChangedData;
                _delayedChangedData = null;

                Log.Info(LogCategory, "EndInit: processing {0} delayed Data updates.", changedData.Count);
                ProcessData(changedData);
            }
            else
            {
                Log.Warning(LogCategory, "EndInit: called more than once.");
            }
        }

        /// <summary>
        /// Returns a string that represents the current graph.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current graph.
        /// </returns>
        public override string ToString()
        {
            return "{0}: Data={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Data.Count);
        }

        /// <summary>
        /// Called when the <see cref="DataSource"/> property has changed.
        /// </summary>
        protected virtual void OnDataSourceChanged()
        {
            var dataSource = DataSource;
            Log.Info(LogCategory, "Received new data source '{0}'.", dataSource);
            Data.SetDataSource(dataSource, DataProcessor);
        }

        /// <summary>
        /// Called when a collection of graph children is changing.
        /// </summary>
        /// <param name="sender">
        /// The source of the change, the collection of graph children in this context.
        /// </param>
        /// <param name="e">
        /// The notification arguments for the children change.
        /// </param>
        protected virtual void OnGraphChildrenChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            OnGraphChildrenCollectionChangingCore(this, sender, e);
        }

        /// <summary>
        /// Routes through the virtual handler when the parent is a GraphBase, so subclasses can
        /// intercept child changes. Other IGraph parents get the shared default handling.
        /// </summary>
        internal static void OnGraphChildrenCollectionChanging(IGraph parent, object sender, NotifyCollectionChangingEventArgs e)
        {
            var graphControl = parent as GraphBase;
            if (graphControl != null)
            {
                graphControl.OnGraphChildrenChanging(sender, e);
            }
            else
            {
                OnGraphChildrenCollectionChangingCore(parent, sender, e);
            }
        }

        private static void OnGraphChildrenCollectionChangingCore(IGraph parent, object sender, NotifyCollectionChangingEventArgs e)
        {
            // The sender must be enumerable, because the completion callback walks it to
            // initialize every child.
            var source = sender.GuardParam("sender").NotNull().Is<IEnumerable>().Value;
            e.GuardParam("e").NotNull();

            Log.Info(LogCategory, "Processing graph child collection change event: {0}", e);
            try
            {
                IGraphChild graphChild;
                foreach (var item in e.OldItems)
                {
                    if (item.TryUnwrapTo(out graphChild))
                    {
                        Log.Verbose(LogCategory, "Unregistering graph child: {0}", graphChild);
                        graphChild.UnregisterParent(parent);
                    }
                }

                foreach (var item in e.NewItems)
                {
                    if (item.TryUnwrapTo(out graphChild))
                    {
                        Log.Verbose(LogCategory, "Registering new graph child: {0}", graphChild);
                        graphChild.RegisterParent(parent);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory, ex);
                throw;
            }

            // Initialization runs after the change completes and covers every child currently in
            // the collection, not only the added ones. Existing children may therefore have
            // Initialize called again.
            e.AddChangeCompleteCallback(() =>
            {
                int index = 0;
                foreach (var item in source)
                {
                    IGraphChild graphChild;
                    if (item.TryUnwrapTo(out graphChild))
                    {
                        Log.Verbose(LogCategory, "Initializing graph child: {0}", graphChild);
                        graphChild.Initialize(index);
                    }

                    index++;
                }
            });
        }
        #endregion

        #region Data And Processing
        private void OnDataCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            Log.Info(
                LogCategory,
                "Processing Data collection change event at {0} with {1} old items and {2} new items.",
                Math.Max(e.StartingIndex, e.StartingIndex),
                e.OldItems.Count,
                e.NewItems.Count);

            // While initializing, changes accumulate in the shared delayed dictionary, so a later
            // change to the same plot index overwrites the earlier one and only the last value is
            // processed. Outside initialization each change gets its own dictionary.
            var changedData = _delayedChangedData ?? new Dictionary<int, object>();

            // The last index of the new data range.
            var newEndIndex = e.StartingIndex + e.NewItems.Count - 1;
            // The condition can only hold for old indices past the new range, since plotIndex
            // never falls below StartingIndex. Example: StartingIndex 2, 3 old items, 1 new item
            // gives newEndIndex 2, so plots 3 and 4 are queued as null and plot 2 is left to the
            // new data.
            for (int i = 0; i < e.OldItems.Count; ++i)
            {
                var plotIndex = e.StartingIndex + i;

                // If the old plot index is in the new data range, then the new
                // data already covers this plot, and there is no need to
                // clean it. Otherwise, clean it since it is not in the new data.
                if (plotIndex < e.StartingIndex || plotIndex > newEndIndex)
                {
                    // Clear old existing plot.
                    Log.Verbose(LogCategory, "Clearing data for plot {0}.", plotIndex);
                    changedData[plotIndex] = null;
                }
            }

            // New items are written after the clears, so an index that appears in both loops
            // always ends up with the new item rather than null.
            for (int i = 0; i < e.NewItems.Count; ++i)
            {
                var item = e.NewItems[i];
                var plotIndex = e.StartingIndex + i;
                Log.Verbose(LogCategory, "Updating data for plot {0} to '{1}'.", plotIndex, item);

                changedData[plotIndex] = item;
            }

            // If not delayed
            if (_delayedChangedData == null)
            {
                e.AddChangeCompleteCallback(() => ProcessData(changedData));
            }
        }

        private void ProcessData(IDictionary<int, object> changedData)
        {
            Log.Verbose(LogCategory, "Processing {0} Data updates.", changedData.Count);
            // The plots are prepared before their data is processed, which expects them to be ready.
            PrepareForData(changedData as Dictionary<int, object> ?? new Dictionary<int, object>(changedData));
            DataProcessor.ProcessData(changedData);
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static GraphBase()
        {
            // The property is registered before InitializeType runs, so the static field is set as
            // soon as the type is first used.
            DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(GraphBase), new PropertyMetadata(null, DataSourceChangedShim));
            InitializeType();
        }

        /// <summary>
        /// Called when the <see cref="DataSource"/> dependency property changes.
        /// </summary>
        /// <param name="d">The object whose data source property changed.</param>
        /// <param name="e">The event args.</param>
        private static void DataSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is registered on GraphBase, so the owner is always a GraphBase
            // here.
            var instance = (GraphBase)d;
            instance.OnDataSourceChanged();
        }

        /// <summary>
        /// Remaps existing data for the given plot indices without calling the
        /// data processor to recalculate the values.
        /// </summary>
        /// <param name="plotIndices">The plot indices to remap.</param>
        /// <returns><see langword="true"/> if successful; otherwise <see langword="false"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "TODO")]
        protected bool RemapData(ICollection<int> plotIndices)
        {
            Log.Info(LogCategory, "Remapping existing data for {0} out of {1} plots.", plotIndices.Count, Data.Count);
            return DataProcessor.RemapData(plotIndices);
        }

        /// <summary>
        /// Reprocesses existing data for the given plot indices.
        /// </summary>
        /// <param name="plotIndices">The plot indices to reprocess.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "TODO")]
        protected void ReprocessData(ICollection<int> plotIndices)
        {
            Log.Info(LogCategory, "Reprocessing data for {0} out of {1} plots.", plotIndices.Count, Data.Count);
            // ElementAtOrDefault yields null for an index past the end of Data, so out-of-range
            // plots are processed as cleared instead of throwing.
            var changedData = plotIndices.ToDictionary(i => i, i => Data.ElementAtOrDefault(i));
            ProcessData(changedData);
        }

        #region DataSource

        #region Full Property Wrapper

        /// <summary>
        /// Gets or sets the data source of the graph content.
        /// </summary>
        /// <value>
        /// The data source of the graph.
        /// </value>
        [Category("Value")]
        public object DataSource
        {
            get { return (object)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        #endregion

        /// <summary>
        /// Identifies the <see cref="DataSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty;
        #endregion
        #endregion

        #region Processor

        /// <summary>
        /// Gets the data processor.
        /// </summary>
        /// <value>The data processor.</value>
        protected DataProcessorBase DataProcessor
        {
            get { return _privateBackingFieldForProperty_DataProcessor; }
        }

        /// <summary>
        /// Gets a value indicating whether the data processor is processing data on any of its threads.
        /// </summary>
        public bool IsProcessingData
        {
            get { return DataProcessor.IsProcessingDataOnAnyThread; }
        }

        /// <summary>
        /// Receives the data that the data processor has processed, by plot index.
        /// </summary>
        /// <param name="processedData">The processed data of each updated plot.</param>
        protected abstract void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData);

        /// <summary>
        /// Gets a collection that stores the data for which to render the
        /// plots in the graph control.
        /// </summary>
        /// <value>The collection of data points for the graph control.</value>
        public DataCollection Data
        {
            get { return _privateBackingFieldForProperty_Data; }
        }

        #endregion

        /// <summary>
        /// Occurs when data processing has completed.
        /// </summary>
        public event EventHandler<DataProcessedEventArgs> DataProcessed;

        /// <summary>
        /// Raises the <see cref="DataProcessed"/> event.
        /// </summary>
        /// <remarks>
        /// Derived classes must call the base class's method if they override
        /// this method in order to maintain the overall functionality.
        /// </remarks>
        /// <param name="e">A DataProcessedEventArgs that contains the event data.</param>
        protected virtual void OnDataProcessed(DataProcessedEventArgs e)
        {
            e.GuardParam("e").NotNull();

            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            var dataProcessed = DataProcessed;
            if (!ReferenceEquals(dataProcessed, null))
            {
                dataProcessed(this, e);
            }
        }

        private readonly DataProcessorBase _privateBackingFieldForProperty_DataProcessor;
        private readonly DataCollection _privateBackingFieldForProperty_Data;
    }
}
