using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System.Linq;

using Restricted = NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Contains plot data that can be displayed in a <see cref="Graph"/>.
    /// </summary>
    /// <remarks>
    /// Each <see cref="DataCollection"/> can contain objects of the following types:
    /// <para><see cref="Plot2D"/></para>
    /// <para><see cref="Plot3D"/></para>
    /// <para><see cref="Overlay"/></para>
    /// <para><see cref="PointOverlay"/></para>
    /// <para><see cref="RangeOverlay"/></para>
    /// Additionally, there are a variety of methods that accept data which can be implicitly converted to one or more of the above types.
    /// </remarks>
    public sealed class DataCollection : NotifyingCollection<object>
    {
        /// <summary>
        /// Set while the data source itself is rewriting the items, which is the only time edits
        /// are allowed in data source mode.
        /// </summary>
        readonly ScopedFlag _respondingToDataSourceChange;
        object _dataSource;

        /// <summary>
        /// Provides direct access to elements at the specified index. If there are fewer than index+1 elements,
        /// it automatically backfills from the end with nulls until index exists.
        /// </summary>
        /// <remarks>
        /// One should only use this when simulating a dictionary behavior, it is the preferred way of accessing/updating plot data where the index is important.
        /// </remarks>
        public override object this[int index]
        {
            get
            {
                if (index < Count)
                    return base[index];
                return null;
            }
            set
            {
                // Writing past the end pads with nulls and puts the value last; for example,
                // setting index 5 on 3 items adds 3 entries, two nulls then the value.
                var toAdd = index - Count + 1;
                if (toAdd > 0)
                {
                    var range = new object[toAdd];
                    range[toAdd - 1] = value;
                    ChangeItems(Count, 0, range);
                }
                else
                {
                    base[index] = value;
                }
            }
        }

        protected override bool ChangeItemsCore(int index, int removeCount, object[] newItems)
        {
            // While a data source is in use, only changes made by UpdateData get through.
            Restricted.DalneLix.GuardCondition(!UsingDataSource || _respondingToDataSourceChange.IsSet, "DataCollection cannot be changed while using a DataSource.");
            
            // if all of the new items == null and the old items == null then don't do anything, we are just filling the collection with null
            var areItemsSame = (newItems.Length == removeCount);
            for (int i = 0; areItemsSame && i < newItems.Length; i++)
                areItemsSame = ((newItems[i] == null) && this[index + i] == null);
           
            return !areItemsSame && base.ChangeItemsCore(index, removeCount, newItems);
        }

        internal DataCollection()
        {
            _respondingToDataSourceChange = new ScopedFlag(GetType().Name + " Responding To Data Source Change");
        }

        bool UsingDataSource => _dataSource != null;

        internal void SetDataSource(object newDataSource, DataProcessorBase dataProcessor)
        {
            // A data source may only be attached to an empty collection, or replace another data
            // source.
            Restricted.DalneLix.GuardCondition((UsingDataSource || Count == 0), "DataCollection cannot use DataSource when existing data is present.");
            _dataSource = newDataSource;

            IEnumerable<object> plotSources;
            if (UsingDataSource)
            {
                plotSources = dataProcessor.SplitDataSource(newDataSource);
            }
            else
            {
                // A null source detaches: the processor is cleared and the collection emptied.
                dataProcessor.ClearDataSource();
                plotSources = Default<object>.EmptyArray;
            }

            UpdateData(plotSources);
        }

        internal void OnDataSourceChanged(IEnumerable<object> plotSources)
        {
            Restricted.DalneLix.GuardCondition(UsingDataSource, "DataCollection cannot receive changes DataSource changes when DataSource is not in use.");
            UpdateData(plotSources);
        }

        void UpdateData(IEnumerable<object> plotSources)
        {
            plotSources.GuardParam(nameof(plotSources)).NotNull();

            // Existing data references are cleared before they are replaced.
            foreach (var dataReference in this.OfType<DataReference>())
            {
                dataReference.ClearData();
            }

            using (_respondingToDataSourceChange.SetFlag())
            {
                ReplaceAll(plotSources);
            }
        }
    }
}
